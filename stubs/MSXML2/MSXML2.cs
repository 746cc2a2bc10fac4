// Stand-in for the MSXML2 COM library (Windows only, not to be had here): just the types and
// members that COMSax/src/COMSax.cs uses. The reader parses with System.Xml and reports the
// SAX2 events in document order, as a non-validating reader does.
using System.Xml;

namespace MSXML2
{
    public interface IVBSAXLocator { }

    public interface IVBSAXAttributes { }

    public interface ISAXLocator { }

    public interface IVBSAXContentHandler
    {
        void startDocument();
        void endDocument();
        void startElement(ref string pwchNamespaceUri, ref string pwchLocalName, ref string pwchQName, IVBSAXAttributes pAttributes);
        void endElement(ref string pwchNamespaceUri, ref string pwchLocalName, ref string pwchQName);
        void characters(ref string pwchChars);
        void processingInstruction(ref string pwchTarget, ref string pwchData);
    }

    public interface SAXXMLReader
    {
        IVBSAXContentHandler contentHandler { get; set; }
        void parseURL(string url);
    }

    public class SAXXMLReaderClass : SAXXMLReader
    {
        public IVBSAXContentHandler contentHandler { get; set; }

        public void parseURL(string url)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            // Opens the file here, so a missing file throws before any event.
            using (XmlReader reader = XmlReader.Create(url, settings)) {
                contentHandler.startDocument();
                while (reader.Read()) {
                    string uri = reader.NamespaceURI, localName = reader.LocalName, qName = reader.Name, value = reader.Value;
                    switch (reader.NodeType) {
                        case XmlNodeType.Element:
                            // No caller reads the attributes, so none are handed on.
                            contentHandler.startElement(ref uri, ref localName, ref qName, null);
                            if (reader.IsEmptyElement) {
                                contentHandler.endElement(ref uri, ref localName, ref qName);
                            }
                            break;
                        case XmlNodeType.EndElement:
                            contentHandler.endElement(ref uri, ref localName, ref qName);
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.SignificantWhitespace:
                            // Whitespace outside the document element is not character data.
                            if (reader.Depth > 0) {
                                contentHandler.characters(ref value);
                            }
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            contentHandler.processingInstruction(ref qName, ref value);
                            break;
                    }
                }
                contentHandler.endDocument();
            }
        }
    }
}
