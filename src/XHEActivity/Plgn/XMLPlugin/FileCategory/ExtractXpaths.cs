/*
 * Workflow activity that passes one XML text argument to Plgn_XML.extract_xPaths and returns that
 * call's string as the activity's Result. The MEF export lets a host's catalog find it as an
 * Activity.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ExtractXpaths))]
    [LocalizedCategory("ActivityCategory_File", typeof(ExtractXpaths))]
    [LocalizedDisplayName("ActivityDisplayName_ExtractXpaths", typeof(ExtractXpaths))]
    [LocalizedDescription("ActivityDescription_ExtractXpaths", typeof(ExtractXpaths))]
    public sealed class ExtractXpaths : CodeActivity<string>
    {

        /// <summary>
        /// RequiredArgument makes workflow validation reject the activity while Content is unbound,
        /// but a bound value can still be empty.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ExtractXpaths))]
        [LocalizedCategory("Main", typeof(ExtractXpaths))]
        [LocalizedDisplayName("Content", typeof(ExtractXpaths))]
        [LocalizedDescription("Description_Content", typeof(ExtractXpaths))]
        [RequiredArgument]
        public InArgument<String> Content { set; get; }


        

        public ExtractXpaths()
            : base()
        {
 // Joins the two resource strings with a colon, so resource values P and N give the designer label
 // P:N.
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_ExtractXpaths;
        }
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_XML.extract_xPaths(Content.Get(context));

        }


    }

}
