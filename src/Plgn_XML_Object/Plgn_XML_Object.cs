/*
 * Exposes the XML commands to the plugin host. RunCommand takes a command name and a
 * NameValueCollection of arguments, forwards each known name to the matching static method of
 * Work.Plgn_XML on a thread-pool task, and returns that method's result as a string. File-path
 * arguments first go through a shared step: a few literal spellings of null become null, and the
 * value is passed to FileTools.GetFullPathFromScriptFolder together with the FilePathAttribute
 * read by reflection from the target method's parameter. Every name listed in Commands has a case
 * label in RunCommand, and InitTest is handled there without being listed.
 */
using System;
using Plgn_XML_Object.Work;
using System.Threading.Tasks;
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon.ForTests;
using XHE.Plugin;
using XHEPluginsCommon;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using XHE.Plugin.Tools;

namespace Plgn_XML_Object
{
    [Plugin]
    [Export(typeof(PluginBase))]
    public sealed class Plgn_XML_Object : PluginBase
    {
        /// <summary>
        /// Command names offered to the host; each string must equal a case label in RunCommand, or
        /// the call falls through to the "command not found" reply.
        /// </summary>
        public override ICollection<PluginCommandInfo> Commands { get; } = new PluginCommandInfo[]
        {
            new("format"),
            new("format_from_file"),

            new("extract_xPaths"),
            new("extract_xPaths_from_file"),

            new("get_by_xPath_single"),
            new("get_by_xPath_single_from_file"),

            new("get_lines_count_from_file"),

            new("minify"),
            new("minify_from_file"),

            new("validate"),
            new("validate_from_file"),
        };

        /// <summary>
        /// Three manual test items built from files under Resources and handed to the base class by
        /// the constructor below.
        /// </summary>
        private static readonly TestContentItem[] _testContentItems = new[]
        {
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "textxml.xml")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "nonvalidxml.xml")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Resources", "xsdtest.xsd")),
        };

        public Plgn_XML_Object() : base(global::Plgn_XML_Object.Properties.Resources.ResourceManager, _testContentItems)
        {
        }

        public override string GetFullName(string language) => "Plgn_XML";

        public override int PluginContentFlags => 9;

        /// <summary>
        /// NameValueCollection returns null for a missing key, so an absent path argument and one
        /// spelled "null", "null!", "NULL" or "None" both reach the path resolver as null. A work
        /// method that throws is not caught here: the exception resurfaces when the continuation
        /// reads x.Result, so it reaches the caller wrapped in an AggregateException.
        /// </summary>
        public override async Task<string> RunCommand(string command, NameValueCollection args)
        {
            // Only a null command or null args throws; an unknown non-null command is not an error
            // and gets a reply string.
            if (command == null)
                throw new ArgumentNullException("command");

            if (args == null)
                throw new ArgumentNullException("args");

            switch (command)
            {
                // Test hook that is not listed in Commands: it awaits the base class InitTest and
                // replies with an empty string.
                case "InitTest":
                    await InitTest();
                    return "";


                case "format": 
                    // Inline variant: the XML text comes from the "content" key, and the
                    // continuation turns the formatted result back into a string.
                    return await Task.Run(async () => Plgn_XML.format(args["content"].convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());
                
                case "format_from_file": 
                    // Path variant: the raw "xmlPath" value is normalised, then resolved with the
                    // FilePathAttribute of format_from_file's xmlPath parameter. The method and
                    // parameter names in these strings must match Work.Plgn_XML exactly. A renamed
                    // method makes GetMethod return null, so GetParameters throws. A renamed
                    // parameter makes First throw InvalidOperationException, and an overload makes
                    // GetMethod throw AmbiguousMatchException.
                    return await Task.Run(async () => Plgn_XML.format_from_file((await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("format_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                        .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());


                case "extract_xPaths": 
                    return await Task.Run(async () => Plgn_XML.extract_xPaths(args["content"].convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());
                
                case "extract_xPaths_from_file": 
                    return await Task.Run(async () => Plgn_XML.extract_xPaths_from_file((await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("extract_xPaths_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                        .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());



                case "get_by_xPath_single": 
                    // Both arguments are inline; the "xPath" value is used as given, and an
                    // expression with no match yields an empty string.
                    return await Task.Run(async () => Plgn_XML.get_by_xPath_single(
                            args["content"].convert_from_string<string>(),
                            args["xPath"].convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());
                
                case "get_by_xPath_single_from_file": 
                    // Only xmlPath goes through path resolution; xPath gets the same plain string
                    // conversion as inline content.
                    return await Task.Run(async () => Plgn_XML.get_by_xPath_single_from_file(
                            (await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("get_by_xPath_single_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                            .convert_from_string<string>(),
                            args["xPath"].convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());



                case "get_lines_count_from_file": 
                    // The result is an int, and -1 means the resolved path does not exist (see
                    // XmlTools.GetLinesCountFromFile).
                    return await Task.Run(async () => Plgn_XML.get_lines_count_from_file((await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("get_lines_count_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                        .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());



                case "minify": 
                    return await Task.Run(async () => Plgn_XML.minify(args["content"].convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());
                
                case "minify_from_file": 
                    return await Task.Run(async () => Plgn_XML.minify_from_file((await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("minify_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                        .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());


                case "validate": 
                    // Mixed arguments: the XML is inline in "content", while the schema is a file
                    // path from "xsdScheme" resolved with the attribute on validate's xsdScheme
                    // parameter. The boolean result is converted to a string.
                    return await Task.Run(async () => Plgn_XML.validate(
                            args["content"].convert_from_string<string>(),
                            (await FileTools.GetFullPathFromScriptFolder(
                            args["xsdScheme"] is "null" or "null!" or "NULL" or "None" ? null : args["xsdScheme"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("validate").GetParameters().First(x => x.Name.Equals("xsdScheme")).GetCustomAttribute<FilePathAttribute>()))
                            .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());

                case "validate_from_file": 
                    // The two paths are resolved separately, each against the FilePathAttribute of
                    // its own parameter, and awaited in order (xmlPath, then xsdScheme) before
                    // validate_from_file runs.
                    return await Task.Run(async () => Plgn_XML.validate_from_file(
                            (await FileTools.GetFullPathFromScriptFolder(
                            args["xmlPath"] is "null" or "null!" or "NULL" or "None" ? null : args["xmlPath"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("validate_from_file").GetParameters().First(x => x.Name.Equals("xmlPath")).GetCustomAttribute<FilePathAttribute>()))
                            .convert_from_string<string>(),
                            (await FileTools.GetFullPathFromScriptFolder(
                            args["xsdScheme"] is "null" or "null!" or "NULL" or "None" ? null : args["xsdScheme"], _Connector,
                            typeof(Work.Plgn_XML).GetMethod("validate_from_file").GetParameters().First(x => x.Name.Equals("xsdScheme")).GetCustomAttribute<FilePathAttribute>()))
                            .convert_from_string<string>()))
                        .ContinueWith(x => x.Result.convert_to_string());




                // Unknown names return this text instead of throwing, so a caller must compare the
                // reply to detect the case.
                default:
                    return "command not found";
            }
        }
    }
}
