/*
 * Workflow activity in the text category that passes XML text to Plgn_XML.format and returns the
 * resulting string as Result.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(Format))]
    [LocalizedCategory("ActivityCategory_Text", typeof(Format))]
    [LocalizedDisplayName("ActivityDisplayName_Format", typeof(Format))]
    [LocalizedDescription("ActivityDescription_Format", typeof(Format))]
    public sealed class Format : CodeActivity<string>
    {

        /// <summary>
        /// Content is the XML itself, as text, and it is forwarded without change.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Format))]
        [LocalizedCategory("Main", typeof(Format))]
        [LocalizedDisplayName("Content", typeof(Format))]
        [LocalizedDescription("Description_Content", typeof(Format))]
        [RequiredArgument]
        public InArgument<String> Content { set; get; }


        

        public Format()
            : base()
        {
 // Resource values P and N yield the designer label P:N, which is fixed once the constructor runs.
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_Format;
        }
        /// <summary>
        /// Each run reads Content from its own context, so one instance keeps no data between runs.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_XML.format(Content.Get(context));

        }


    }

}
