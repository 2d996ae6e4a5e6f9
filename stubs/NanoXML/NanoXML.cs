// Stand-in for the NanoXML parser: a document's element tree, parsed by System.Xml.
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NanoXML
{
    public sealed class NanoXMLDocument
    {
        /// <summary>
        /// Malformed text throws the parser's XmlException.
        /// </summary>
        public NanoXMLDocument(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            RootNode = new NanoXMLNode(doc.DocumentElement);
        }

        public NanoXMLNode RootNode { get; }
    }

    public sealed class NanoXMLNode
    {
        private readonly XmlElement _element;

        internal NanoXMLNode(XmlElement element) => _element = element;

        /// <summary>
        /// The element's name as written, prefix and all.
        /// </summary>
        public string Name => _element.Name;

        /// <summary>
        /// The child elements in document order.
        /// </summary>
        public IEnumerable<NanoXMLNode> SubNodes => _element.ChildNodes.OfType<XmlElement>().Select(x => new NanoXMLNode(x));
    }
}
