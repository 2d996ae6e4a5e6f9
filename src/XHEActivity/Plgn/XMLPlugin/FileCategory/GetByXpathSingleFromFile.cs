/*
 * Workflow activity that reads a file path and an XPath expression from the workflow, passes both
 * to Plgn_XML.get_by_xPath_single_from_file and returns its string unchanged. It keeps no state
 * between runs, because each Execute reads both argument values from the context it is given.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingleFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetByXpathSingleFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_GetByXpathSingleFromFile", typeof(GetByXpathSingleFromFile))]
    [LocalizedDescription("ActivityDescription_GetByXpathSingleFromFile", typeof(GetByXpathSingleFromFile))]
    public sealed class GetByXpathSingleFromFile : CodeActivity<string>
    {

        /// <summary>
        /// Xmlpath names the file, and reading that file happens inside the called method, not
        /// here.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingleFromFile))]
        [LocalizedCategory("Main", typeof(GetByXpathSingleFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(GetByXpathSingleFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(GetByXpathSingleFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }

        /// <summary>
        /// Like Xmlpath, Xpath must be bound for validation to pass, but an empty value is still
        /// handed on.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingleFromFile))]
        [LocalizedCategory("Main", typeof(GetByXpathSingleFromFile))]
        [LocalizedDisplayName("Xpath", typeof(GetByXpathSingleFromFile))]
        [LocalizedDescription("Description_Xpath", typeof(GetByXpathSingleFromFile))]
        [RequiredArgument]
        public InArgument<String> Xpath { set; get; }


        

        public GetByXpathSingleFromFile()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_GetByXpathSingleFromFile;
        }
        protected override string Execute(CodeActivityContext context)
        {
            // An exception from the call is not caught here and propagates out of the activity.
            return Plgn_XML.get_by_xPath_single_from_file(Xmlpath.Get(context), Xpath.Get(context));

        }


    }

}
