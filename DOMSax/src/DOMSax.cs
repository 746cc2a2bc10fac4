/*
 * Prints every node of the XML file named by the first command-line argument.
 */
using System;

public class DOMSax
{
	static void Main(string[] args)
	{
		if (args.Length == 0){
			Console.WriteLine("XML文書を引数で指定してください。");
			return;
		}
		
		new DOMSax(args[0]);
	}	
	
	public DOMSax(string url)
	{
		SaxParser parser = new SaxParser();

		SaxContentHandler handler = new SaxContentHandler();
		// This must be set before parse runs.
		parser.ContentHandler = handler;
		
		parser.parse(url);
	}
}
