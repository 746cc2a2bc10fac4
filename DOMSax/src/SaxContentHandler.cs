/*
 * Writes one console line per node: its name and value, or a whitespace marker, then its node
 * type.
 */
using System;
using System.Xml;

public class SaxContentHandler {
	
	public void process(string name, string value, XmlNodeType type){
		if(type == XmlNodeType.Whitespace){
			Console.Write("(Whitespace):");
		}else{
			Console.Write(name + "=" + value + ":");
		}
		Console.WriteLine("XmlNodeType=" + type);
	}
}
