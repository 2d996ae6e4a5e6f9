/*
 * Forms the surface called by RunCommand, with each static method forwarding unchanged to the
 * matching XmlTools method. RunCommand looks these methods and their xmlPath or xsdScheme
 * parameters up by name through reflection to read their FilePathAttribute. Renaming a looked-up
 * method or parameter, or overloading its name, therefore breaks that lookup at run time.
 */
using XHEPluginsCommon.Attributes;
using Plgn_XML_Object.Work.Helper;
using Plgn_XML_Object.Tools;
using System.Xml;

namespace Plgn_XML_Object.Work
{
    [WorkClass]
    public sealed class Plgn_XML
    {
        [CodeGeneration("Text")]
        public static string format(string content) => XmlTools.Format(content);

        [CodeGeneration("Text")]
        public static string format_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlTools.FormatFromFile(xmlPath);

        [CodeGeneration("File")]
        public static string extract_xPaths(string content) => XmlTools.ExtractXPaths(content);

        [CodeGeneration("File")]
        public static string extract_xPaths_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlTools.ExtractXPathsFromFile(xmlPath);


        [CodeGeneration("File")]
        public static string get_by_xPath_single(string content, string xPath) => XmlTools.GetByXPathSingle(content, xPath);

        [CodeGeneration("File")]
        public static string get_by_xPath_single_from_file([FilePath(canBeEmpty: true)] string xmlPath, string xPath) => XmlTools.GetByXPathSingleFromFile(xmlPath, xPath);

        /// <summary>
        /// These overloads take an already parsed XmlDocument and are not called from RunCommand.
        /// get_by_xPath_single now has two overloads, which works only because RunCommand never
        /// passes that name to GetMethod.
        /// </summary>
        public static string[] get_by_xPath(XmlDocument xml, string xPath) => XmlTools.GetByXPath(xml, xPath);
        public static string get_by_xPath_single(XmlDocument xml, string xPath) => XmlTools.GetByXPathSingle(xml, xPath);


        /// <summary>
        /// Returns -1 for a missing file instead of throwing.
        /// </summary>
        [CodeGeneration("File")]
        public static int get_lines_count_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlTools.GetLinesCountFromFile(xmlPath);

        [CodeGeneration("File")]
        public static string minify(string content) => XmlTools.Minify(content);

        [CodeGeneration("File")]
        public static string minify_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlTools.MinifyFromFile(xmlPath);

        [CodeGeneration("File")]
        public static bool validate(string content, [FilePath(canBeEmpty: true)] string xsdScheme) => XmlTools.Validate(content, xsdScheme);

        [CodeGeneration("File")]
        public static bool validate_from_file([FilePath(canBeEmpty: true)] string xmlPath, [FilePath(canBeEmpty: true)] string xsdScheme) => XmlTools.ValidateFromFile(xmlPath, xsdScheme);
    }
}
