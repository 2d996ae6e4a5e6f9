/*
 * Implements the XML operations behind the work methods. Most operations come as an inline-text
 * and file-path pair that differ only in how the input is loaded, and each pair funnels into one
 * shared core. Parsing uses XmlDocument, XDocument, XmlReader or the NanoXML parser depending on
 * the operation. Parse errors are not caught; only schema errors inside Validate become a false
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using NanoXML;
using Plgn_XML_Object.Tools;
using XHEPluginsCommon.Attributes;

#nullable enable

namespace Plgn_XML_Object.Work.Helper
{
    internal static class XmlTools
    {
        #region - Format -
        public static string Format(string content)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(content);
            return Format(xdoc);
        }
        public static string FormatFromFile([FilePath(canBeEmpty: true)] string xmlPath)
        {
            var doc = new XmlDocument();
            doc.Load(xmlPath);
            return Format(doc);
        }

        /// <summary>
        /// Re-serialises the parsed document with tab indentation and CRLF line breaks;
        /// NewLineHandling.Replace also rewrites line breaks inside text content to CRLF. The
        /// writer is disposed before sb.ToString(), which flushes its buffered output into the
        /// builder.
        /// </summary>
        private static string Format(XmlDocument doc)
        {
            var sb = new StringBuilder();
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "\t",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace,
            };

            using (var writer = XmlWriter.Create(sb, settings))
                doc.Save(writer);

            return sb.ToString();
        }
        #endregion

        #region - extract_xPaths -
        public static string ExtractXPaths(string content) => ExtractXPaths_Local(content);

        public static string ExtractXPathsFromFile([FilePath(canBeEmpty: true)] string xmlPath) => ExtractXPaths_Local(File.ReadAllText(xmlPath));

        /// <summary>
        /// Lists each distinct element path in first-seen, depth-first order. The stack holds names
        /// from the root down to the current node, and Stack enumerates top first, so Reverse puts
        /// the root first before the join with "/". Paths have no leading slash or position index,
        /// and the HashSet drops repeats. Example: root a with children b and b, where the second b
        /// holds c, gives "a", "a/b", "a/b/c".
        /// </summary>
        private static string ExtractXPaths_Local(string content)
        {
            HashSet<string> visitedNodes = new HashSet<string>();
            List<string> nodes = new List<string>();

            var doc = new NanoXMLDocument(content);

            Stack<string> nodesStack = new Stack<string>();
            void handleNode(NanoXMLNode nanoXmlNode)
            {
                nodesStack.Push(nanoXmlNode.Name);
                var xpath = String.Join("/", nodesStack.Reverse());

                if (!visitedNodes.Contains(xpath))
                {
                    visitedNodes.Add(xpath);
                    nodes.Add(xpath);
                }

                foreach (var subNode in nanoXmlNode.SubNodes)
                {
                    handleNode(subNode);
                }

                // Popping after the children restores the stack for the next sibling; without it,
                // sibling paths would nest under each other.
                nodesStack.Pop();
            }

            handleNode(doc.RootNode);

            return string.Join(Environment.NewLine, nodes);
        }
        #endregion

        #region - get_by_xPath[_single] -

        public static string GetByXPathSingle(string content, string xPath)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(content);

            return GetByXPathSingle(xdoc, xPath);
        }

        public static string GetByXPathSingleFromFile([FilePath(canBeEmpty: true)] string xmlPath, string xPath)
        {
            var xdoc = new XmlDocument();
            xdoc.Load(xmlPath);

            return GetByXPathSingle(xdoc, xPath);
        }

        /// <summary>
        /// Returns the OuterXml of every match in document order, or an empty array when
        /// SelectNodes yields null.
        /// </summary>
        public static string[] GetByXPath(XmlDocument xml, string xPath)
        {
            var nodes = xml.SelectNodes(xPath);
            if (nodes == null)
                return Array.Empty<string>();

            var results = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                results[i] = nodes[i].OuterXml;
            }

            return results;
        }

        /// <summary>
        /// Only the first match in document order is used; no match gives an empty string rather
        /// than null.
        /// </summary>
        public static string GetByXPathSingle(XmlDocument xml, string xPath)
        {
            var node = xml.SelectSingleNode(xPath);
            if (node == null)
                return "";

            return node.OuterXml;
        }
        #endregion

        #region - get_lines_count_from_file -
        /// <summary>
        /// Returns -1 when the file does not exist (File.Exists is also false for a null or empty
        /// path). Otherwise it counts lines that are not empty or whitespace-only; for example, the
        /// lines "&lt;a&gt;", "", "  ", "&lt;/a&gt;" count as 2.
        /// </summary>
        public static int GetLinesCountFromFile([FilePath(canBeEmpty: true)] string xmlPath)
        {
            if (!File.Exists(xmlPath))
                return -1;

            return File.ReadLines(xmlPath).Count(x => !string.IsNullOrWhiteSpace(x));
        }
        #endregion

        #region - minify -
        public static string Minify(string content)
        {
            // Each call builds a fresh minifier with the aggressive preset, so all four switches
            // are on.
            var minifier = new xml_minifier(xmlMinifierSettings.aggressive);

            using (var reader = XmlReader.Create(new StringReader(content)))
                return minifier.minify(reader);
        }

        public static string MinifyFromFile([FilePath(canBeEmpty: true)] string xmlPath)
        {
            var minifier = new xml_minifier(xmlMinifierSettings.aggressive);

            using (var reader = XmlReader.Create(xmlPath))
                return minifier.minify(reader);
        }
        #endregion

        #region - validate -
        public static bool Validate(string content, [FilePath(canBeEmpty: true)] string xsdScheme)
        {
            using (var xmlReader = XmlReader.Create(new StringReader(content)))
            using (var xsdReader = XmlReader.Create(xsdScheme))
                return Validate(xmlReader, xsdReader);
        }

        public static bool ValidateFromFile([FilePath(canBeEmpty: true)] string xmlPath, [FilePath(canBeEmpty: true)] string xsdScheme)
        {
            using (var xmlReader = XmlReader.Create(xmlPath))
            using (var xsdReader = XmlReader.Create(xsdScheme))
                return Validate(xmlReader, xsdReader);
        }

        /// <summary>
        /// The schema set and the XDocument are built before the try block, so a bad XSD or
        /// malformed XML throws instead of returning false. The handler throws only for Error
        /// severity: warnings are ignored, and the first error ends validation, which the catch
        /// turns into false.
        /// </summary>
        private static bool Validate(XmlReader xmlReader, XmlReader xsdReader)
        {
            var schema = new XmlSchemaSet();
            schema.Add("", xsdReader);
            var xmlFile = XDocument.Load(xmlReader);

            var valid = true;
            try
            {
                xmlFile.Validate(schema, (o, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                        throw new XmlSchemaValidationException(e.Message);
                });
            }
            catch (XmlSchemaValidationException)
            {
                valid = false;
            }

            return valid;
        }
        #endregion
    }
}
