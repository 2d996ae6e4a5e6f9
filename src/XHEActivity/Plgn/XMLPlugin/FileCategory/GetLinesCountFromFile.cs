/*
 * Workflow activity with an Int32 result: it forwards one file path to
 * Plgn_XML.get_lines_count_from_file and returns the number that call yields. It is exported
 * through MEF as an Activity and listed under the file category resource.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetLinesCountFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetLinesCountFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_GetLinesCountFromFile", typeof(GetLinesCountFromFile))]
    [LocalizedDescription("ActivityDescription_GetLinesCountFromFile", typeof(GetLinesCountFromFile))]
    public sealed class GetLinesCountFromFile : CodeActivity<Int32>
    {

        /// <summary>
        /// This is the only input, and RequiredArgument blocks validation while it is unbound.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetLinesCountFromFile))]
        [LocalizedCategory("Main", typeof(GetLinesCountFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(GetLinesCountFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(GetLinesCountFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }


        

        public GetLinesCountFromFile()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_GetLinesCountFromFile;
        }
        /// <summary>
        /// The Int32 from the call is returned as is, so no range check or default applies here.
        /// </summary>
        protected override Int32 Execute(CodeActivityContext context)
        {
            return Plgn_XML.get_lines_count_from_file(Xmlpath.Get(context));

        }


    }

}
