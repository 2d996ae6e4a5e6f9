/*
 * Workflow activity that takes XML text and an XPath expression, forwards both to
 * Plgn_XML.get_by_xPath_single and returns that call's string as Result. The host finds it through
 * the MEF Activity export. Both RequiredArgument properties must be bound before the workflow
 * validates.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingle))]
    [LocalizedCategory("ActivityCategory_File", typeof(GetByXpathSingle))]
    [LocalizedDisplayName("ActivityDisplayName_GetByXpathSingle", typeof(GetByXpathSingle))]
    [LocalizedDescription("ActivityDescription_GetByXpathSingle", typeof(GetByXpathSingle))]
    public sealed class GetByXpathSingle : CodeActivity<string>
    {

        /// <summary>
        /// Content carries the XML text itself, not a file path, and is the first argument of the
        /// call.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingle))]
        [LocalizedCategory("Main", typeof(GetByXpathSingle))]
        [LocalizedDisplayName("Content", typeof(GetByXpathSingle))]
        [LocalizedDescription("Description_Content", typeof(GetByXpathSingle))]
        [RequiredArgument]
        public InArgument<String> Content { set; get; }

        /// <summary>
        /// Xpath is forwarded as typed, and this class neither parses nor checks it.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(GetByXpathSingle))]
        [LocalizedCategory("Main", typeof(GetByXpathSingle))]
        [LocalizedDisplayName("Xpath", typeof(GetByXpathSingle))]
        [LocalizedDescription("Description_Xpath", typeof(GetByXpathSingle))]
        [RequiredArgument]
        public InArgument<String> Xpath { set; get; }


        

        public GetByXpathSingle()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_GetByXpathSingle;
        }
        /// <summary>
        /// Runs synchronously on the workflow thread, and the returned string becomes the
        /// activity's Result.
        /// </summary>
        protected override string Execute(CodeActivityContext context)
        {
            return Plgn_XML.get_by_xPath_single(Content.Get(context), Xpath.Get(context));

        }


    }

}
