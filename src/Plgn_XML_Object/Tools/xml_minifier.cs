/*
 * Writes an XML document back out of an XmlReader, node by node, into a string. It keeps whatever
 * whitespace nodes the reader reports and each attribute's quote character, unless an
 * xmlMinifierSettings flag drops comments, whitespace between elements or blank lines, or
 * self-closes a start tag directly followed by its end tag. minify is the only entry point. One
 * pending-start-tag flag makes any later output close the open tag with '>' first. Text values
 * pass through remove_empty_lines and escape.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

#nullable enable

namespace Plgn_XML_Object.Tools
{
    /// <summary>
    /// XML Minifier: writes a document back from its reader, each setting doing its own part
    /// </summary>
    public sealed class xml_minifier
    {
        private readonly xmlMinifierSettings settings;

        public xml_minifier(xmlMinifierSettings settings)
        {
            this.settings = settings;
        }

        public string minify(XmlReader reader)
        {
            var sb = new StringBuilder();

            // A start tag stays open until its element turns out to have content, so that
            // closeEmptyTags can still write it self-closed.
            var startTagOpen = false;
            // All output except attributes and "/>" marks goes through write. It first ends a
            // pending start tag with '>', so "<a" followed by text t becomes "<a>t".
            void write(string text)
            {
                if (startTagOpen)
                    sb.Append('>');
                startTagOpen = false;
                sb.Append(text);
            }

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.XmlDeclaration:
                    case XmlNodeType.ProcessingInstruction:
                        // The declaration's pseudo-attributes come back as one Value string, e.g.
                        // version="1.0", and are written unchanged after a single space. A
                        // processing instruction with no data gets no space.
                        write("<?" + reader.Name + (reader.Value.Length > 0 ? " " + reader.Value : "") + "?>");
                        break;

                    case XmlNodeType.Element:
                        write("<" + reader.Name);
                        // IsEmptyElement must be read before MoveToNextAttribute moves the reader
                        // off the element and onto its attributes.
                        var isEmpty = reader.IsEmptyElement;
                        // The reader gives each value decoded, so it is re-escaped. Only the
                        // attribute's own quote character becomes an entity, so x='a"b' stays
                        // x='a"b'.
                        while (reader.MoveToNextAttribute())
                            sb.Append(' ').Append(reader.Name).Append('=').Append(reader.QuoteChar)
                                .Append(escape(reader.Value).Replace(reader.QuoteChar.ToString(), reader.QuoteChar == '"' ? "&quot;" : "&apos;"))
                                .Append(reader.QuoteChar);
                        if (isEmpty)
                            sb.Append("/>");
                        // A self-closed element such as <e/> has no EndElement node, so nothing
                        // stays pending. Any other start tag waits without its '>' until the next
                        // node.
                        startTagOpen = !isEmpty;
                        break;

                    case XmlNodeType.EndElement:
                        // Reaching the end tag with the start tag still pending means nothing was
                        // written inside, so with closeEmptyTags <f></f> becomes <f/>. A
                        // whitespace node that is written, as in <b> </b>, keeps the full end tag.
                        // When removeWhitespaceBetweenElements drops that node and both flags are
                        // set, <b> </b> becomes <b/>.
                        if (startTagOpen && settings.closeEmptyTags)
                        {
                            sb.Append("/>");
                            startTagOpen = false;
                        }
                        else
                            write("</" + reader.Name + ">");
                        break;

                    case XmlNodeType.Whitespace:
                        // A skipped whitespace node writes nothing, not even the pending '>'.
                        if (!settings.removeWhitespaceBetweenElements)
                            write(remove_empty_lines(reader.Value));
                        break;

                    case XmlNodeType.Text:
                    case XmlNodeType.SignificantWhitespace:
                        // reader.Value gives decoded text, e.g. the source's "t &amp; u" comes
                        // back as "t & u", so it must be escaped again before writing.
                        write(escape(remove_empty_lines(reader.Value)));
                        break;

                    case XmlNodeType.CDATA:
                        write("<![CDATA[" + reader.Value + "]]>");
                        break;

                    case XmlNodeType.Comment:
                        if (!settings.removeComments)
                            write("<!--" + reader.Value + "-->");
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Drops each line that is empty or only whitespace, keeping the line break before it.
        /// </summary>
        private string remove_empty_lines(string text) =>
            settings.removeEmptyLines ? Regex.Replace(text, @"\r?\n[ \t]*(?=\r?\n)", "") : text;

        /// <summary>
        /// '&amp;' must be replaced first, or the '&amp;' of each "&amp;lt;" and "&amp;gt;" just
        /// written would itself become "&amp;amp;".
        /// </summary>
        private static string escape(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
    }
}
