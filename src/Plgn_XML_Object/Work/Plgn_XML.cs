using XHEPluginsCommon.Attributes;
using Plgn_XML_Object.Work.Helper;
using Plgn_XML_Object.Tools;
using System.Xml;

namespace Plgn_XML_Object.Work
{
    /// <summary>
    /// RunCommand reads these method and parameter names by reflection. Renaming one, or
    /// overloading a method whose name it looks up, breaks that lookup. The FilePath attributes set
    /// how script paths are resolved.
    /// </summary>
    [WorkClass]
    public sealed class Plgn_XML
    {
        [CodeGeneration("Text")]
        public static string format(string content) => XmlToos.Format(content);

        [CodeGeneration("Text")]
        public static string format_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlToos.FormatFromFile(xmlPath);

        [CodeGeneration("File")]
        public static string extract_xPaths(string content) => XmlToos.ExtractXPaths(content);

        [CodeGeneration("File")]
        public static string extract_xPaths_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlToos.ExtractXPathsFromFile(xmlPath);


        [CodeGeneration("File")]
        public static string get_by_xPath_single(string content, string xPath) => XmlToos.GetByXPathSingle(content, xPath);

        [CodeGeneration("File")]
        public static string get_by_xPath_single_from_file([FilePath(canBeEmpty: true)] string xmlPath, string xPath) => XmlToos.GetByXPathSingleFromFile(xmlPath, xPath);

        public static string[] get_by_xPath(XmlDocument xml, string xPath) => XmlToos.GetByXPath(xml, xPath);
        /// <summary>
        /// This overload shares its name with the string overload above. That is allowed only
        /// because RunCommand never looks up get_by_xPath_single by name.
        /// </summary>
        public static string get_by_xPath_single(XmlDocument xml, string xPath) => XmlToos.GetByXPathSingle(xml, xPath);


        [CodeGeneration("File")]
        public static int get_lines_count_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlToos.GetLinesCountFromFile(xmlPath);

        [CodeGeneration("File")]
        public static string minify(string content) => XmlToos.Minify(content);

        [CodeGeneration("File")]
        public static string minify_from_file([FilePath(canBeEmpty: true)] string xmlPath) => XmlToos.MinifyFromFile(xmlPath);

        [CodeGeneration("File")]
        public static bool validate(string content, [FilePath(canBeEmpty: true)] string xsdScheme) => XmlToos.Validate(content, xsdScheme);

        [CodeGeneration("File")]
        public static bool validate_from_file([FilePath(canBeEmpty: true)] string xmlPath, [FilePath(canBeEmpty: true)] string xsdScheme) => XmlToos.ValidateFromFile(xmlPath, xsdScheme);
    }
}
