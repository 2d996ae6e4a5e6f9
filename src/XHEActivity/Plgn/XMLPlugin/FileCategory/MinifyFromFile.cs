/*
 * Workflow activity that forwards a file path to Plgn_XML.minify_from_file and returns the string
 * that call gives back. It adds no handling of its own around the call.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(MinifyFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(MinifyFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_MinifyFromFile", typeof(MinifyFromFile))]
    [LocalizedDescription("ActivityDescription_MinifyFromFile", typeof(MinifyFromFile))]
    public sealed class MinifyFromFile : CodeActivity<string>
    {

        /// <summary>
        /// Xmlpath must be bound for the workflow to validate, and the activity passes its value on
        /// without checking that the file exists.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(MinifyFromFile))]
        [LocalizedCategory("Main", typeof(MinifyFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(MinifyFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(MinifyFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }


        

        public MinifyFromFile()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_MinifyFromFile;
        }
        protected override string Execute(CodeActivityContext context)
        {
            // Exceptions from the call are not caught and surface as a fault of this activity.
            return Plgn_XML.minify_from_file(Xmlpath.Get(context));

        }


    }

}
