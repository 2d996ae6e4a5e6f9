/*
 * Workflow activity that reads one file path argument, hands it unchanged to
 * Plgn_XML.extract_xPaths_from_file and returns the string that call produces as Result.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ExtractXpathsFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(ExtractXpathsFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_ExtractXpathsFromFile", typeof(ExtractXpathsFromFile))]
    [LocalizedDescription("ActivityDescription_ExtractXpathsFromFile", typeof(ExtractXpathsFromFile))]
    public sealed class ExtractXpathsFromFile : CodeActivity<string>
    {

        /// <summary>
        /// Xmlpath is the file location. Only its value is forwarded, so a relative path or a
        /// missing file is left to the called method to handle.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ExtractXpathsFromFile))]
        [LocalizedCategory("Main", typeof(ExtractXpathsFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(ExtractXpathsFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(ExtractXpathsFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }


        

        public ExtractXpathsFromFile()
            : base()
        {
 // The label is built once per instance from resources, so it stays fixed after construction.
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_ExtractXpathsFromFile;
        }
        protected override string Execute(CodeActivityContext context)
        {
            // There is no try/catch here, so an exception from the call propagates and faults the
            // activity.
            return Plgn_XML.extract_xPaths_from_file(Xmlpath.Get(context));

        }


    }

}
