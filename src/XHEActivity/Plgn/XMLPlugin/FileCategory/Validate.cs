/*
 * Workflow activity with a Boolean result: it reads XML text and an XSD schema argument, hands
 * both to Plgn_XML.validate and returns its true or false unchanged. Both inputs carry
 * RequiredArgument, so validation of the workflow fails until each is bound.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(Validate))]
    [LocalizedCategory("ActivityCategory_File", typeof(Validate))]
    [LocalizedDisplayName("ActivityDisplayName_Validate", typeof(Validate))]
    [LocalizedDescription("ActivityDescription_Validate", typeof(Validate))]
    public sealed class Validate : CodeActivity<Boolean>
    {

        /// <summary>
        /// Content is the XML as text and is the first argument of the call.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Validate))]
        [LocalizedCategory("Main", typeof(Validate))]
        [LocalizedDisplayName("Content", typeof(Validate))]
        [LocalizedDescription("Description_Content", typeof(Validate))]
        [RequiredArgument]
        public InArgument<String> Content { set; get; }

        /// <summary>
        /// Xsdscheme is passed second, exactly as read from the context.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(Validate))]
        [LocalizedCategory("Main", typeof(Validate))]
        [LocalizedDisplayName("Xsdscheme", typeof(Validate))]
        [LocalizedDescription("Description_Xsdscheme", typeof(Validate))]
        [RequiredArgument]
        public InArgument<String> Xsdscheme { set; get; }


        

        public Validate()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_Validate;
        }
        /// <summary>
        /// The Boolean returned here becomes the activity's Result, which later steps can branch
        /// on.
        /// </summary>
        protected override Boolean Execute(CodeActivityContext context)
        {
            return Plgn_XML.validate(Content.Get(context), Xsdscheme.Get(context));

        }


    }

}
