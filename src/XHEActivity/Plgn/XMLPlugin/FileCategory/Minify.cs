/*
 * Workflow activity that passes one XML text argument to Plgn_XML.minify and returns the resulting
 * string as Result.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(Minify))]
    [LocalizedCategory("ActivityCategory_File", typeof(Minify))]
    [LocalizedDisplayName("ActivityDisplayName_Minify", typeof(Minify))]
    [LocalizedDescription("ActivityDescription_Minify", typeof(Minify))]
    public sealed class Minify : CodeActivity<string>
    {

        /// <summary>
        /// Content holds the XML as text rather than a path, and its value is forwarded untouched.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Minify))]
        [LocalizedCategory("Main", typeof(Minify))]
        [LocalizedDisplayName("Content", typeof(Minify))]
        [LocalizedDescription("Description_Content", typeof(Minify))]
        [RequiredArgument]
        public InArgument<String> Content { set; get; }


        

        public Minify()
            : base()
        {
 // The label comes from two resources joined by a colon, read when the instance is constructed.
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_Minify;
        }
        /// <summary>
        /// The activity is stateless: each run reads Content from the context passed in and returns
        /// the call's result.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_XML.minify(Content.Get(context));

        }


    }

}
