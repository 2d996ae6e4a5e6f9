/*
 * Workflow activity that reads an XML file path and an XSD schema argument, forwards both to
 * Plgn_XML.validate_from_file and returns its Boolean as Result. MEF discovers it through the
 * Activity export, and the localized attributes place it under the file category.
 */
using System;
using System.Activities;
using System.ComponentModel.Composition;
using Plgn_XML_Object.Work;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.XMLPlugin.FileCategory
{
    [Export(typeof(Activity))]
    [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateFromFile))]
    [LocalizedCategory("ActivityCategory_File", typeof(ValidateFromFile))]
    [LocalizedDisplayName("ActivityDisplayName_ValidateFromFile", typeof(ValidateFromFile))]
    [LocalizedDescription("ActivityDescription_ValidateFromFile", typeof(ValidateFromFile))]
    public sealed class ValidateFromFile : CodeActivity<Boolean>
    {

        /// <summary>
        /// Xmlpath is the first argument of the call, and nothing here checks that it points to an
        /// existing file.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateFromFile))]
        [LocalizedCategory("Main", typeof(ValidateFromFile))]
        [LocalizedDisplayName("Xmlpath", typeof(ValidateFromFile))]
        [LocalizedDescription("Description_Xmlpath", typeof(ValidateFromFile))]
        [RequiredArgument]
        public InArgument<String> Xmlpath { set; get; }

        /// <summary>
        /// Xsdscheme must be bound, because RequiredArgument makes validation fail otherwise.
        /// </summary>
        [LocalizedPluginDisplayName("plugin_display_name", typeof(ValidateFromFile))]
        [LocalizedCategory("Main", typeof(ValidateFromFile))]
        [LocalizedDisplayName("Xsdscheme", typeof(ValidateFromFile))]
        [LocalizedDescription("Description_Xsdscheme", typeof(ValidateFromFile))]
        [RequiredArgument]
        public InArgument<String> Xsdscheme { set; get; }


        

        public ValidateFromFile()
            : base()
        {
 this.DisplayName = Plgn_XML_Object.Properties.Resources.plugin_display_name + ":" + Plgn_XML_Object.Properties.Resources.ActivityDisplayName_ValidateFromFile;
        }
        /// <summary>
        /// A thrown exception is not turned into false here; it propagates out of the activity.
        /// </summary>
        protected override Boolean Execute(CodeActivityContext context)
        {
            return Plgn_XML.validate_from_file(Xmlpath.Get(context), Xsdscheme.Get(context));

        }


    }

}
