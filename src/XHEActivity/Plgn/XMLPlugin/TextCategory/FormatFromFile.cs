/*
 * Workflow activity in the text category that forwards a file path to Plgn_XML.format_from_file
 * and returns the string that call produces. It adds no handling of its own around the call.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.TextCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(FormatFromFile))]
    [LocalizedCategory("ActivityCategory_Text", typeof(FormatFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_FormatFromFile", typeof(FormatFromFile))]
    [LocalizedDescription("ActivityDescription_FormatFromFile", typeof(FormatFromFile))]
    public sealed class FormatFromFile : CodeActivity<string>
    {

        /// <summary>
        /// Xmlpath is required for the workflow to validate, and its value is passed on without any
        /// existence check.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(FormatFromFile))]
        [LocalizedCategory("Main", typeof(FormatFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(FormatFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(FormatFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }


        

        public FormatFromFile()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_FormatFromFile;
        }
        /// <summary>
        /// Runs synchronously and returns the call's string as Result. An exception from the call
        /// is not caught and faults the activity.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_XML.format_from_file(Xmlpath.Get(context));

        }


    }

}
