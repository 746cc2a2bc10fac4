/*
 * Reads the file node by node and hands each node's name, value and type to the handler.
 */
using System.Xml;

public class SaxParser {
    public SaxContentHandler ContentHandler = null;
	
	public void parse(string file){
		
		XmlTextReader reader = new XmlTextReader(file);
		// With no resolver, external DTDs and entities are not fetched.
		reader.XmlResolver = null;
		
		try {
			while(reader.Read()){
				ContentHandler.process(reader.Name, reader.Value, reader.NodeType);
			}
		} finally {
			reader.Close();
		}
	}
}
