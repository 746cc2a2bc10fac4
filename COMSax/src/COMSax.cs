/*
 * Parses the XML document named by the first command-line argument with the MSXML SAX reader over
 * COM and prints parse events to the console. Main constructs DOMSax, whose constructor creates
 * the reader, attaches a MyContentHandler and calls parseURL, so the reader calls the handler's
 * methods while it parses. Any exception from creation or parsing is caught and printed.
 */
using MSXML2;
using System;
using System.Runtime.InteropServices;

// IVBSAXContentHandler
class MyContentHandler : IVBSAXContentHandler
{
    /// <summary>
    /// Set and returned through documentLocator; no other member reads it.
    /// </summary>
    private IVBSAXLocator oLocator;
    public IVBSAXLocator documentLocator
    {
        get { return (this.oLocator); }
        set { this.oLocator = value; }
    }

    public void startDocument()
    {
        Console.Out.WriteLine("startDocument");
    }

    public void endDocument()
    {
        Console.Out.WriteLine("endDocument");
    }

    /// <summary>
    /// Prints namespace URI, local name and qualified name joined by colons; the attributes are not
    /// read.
    /// </summary>
    public void startElement(
        ref string pwchNamespaceUri,
        ref string pwchLocalName,
        ref string pwchQName,
        IVBSAXAttributes pAttributes)
    {
        Console.Out.WriteLine(
            "Element:"+
            pwchNamespaceUri + ":"+
            pwchLocalName + ":"+
            pwchQName);
        // 省略：属性情報を取得するコード
    }

    public void endElement(
        ref string strNamespaceURI,
        ref string strLocalName,
        ref string strQName)
    {
    }

    public void characters(ref string pwchChars)
    {
        string s = pwchChars;
        // (1)空文字列の判定
        if (s.Equals(string.Empty)) {
            Console.Out.WriteLine("Character:空文字列");
            return;
        }
        // (2)文章先頭の文字(キャラクター)コードが制御文字で、残りが空白だけの場合
        if (Char.IsControl(s[0]) && s.Trim().Length < 1) {
            Console.Out.WriteLine("Character:制御文字");
            return;
        }
        // (3)1文字以上のホワイトスペースの場合
        int len = s.Length;

        // Reached only if the first character is not a control character, so " \n" prints 長さ2の空白.
        if (s.Trim().Length < 1) {
            Console.Out.WriteLine("Character:長さ" + len + "の空白");
            return;
        }
        Console.Out.WriteLine("Character:" + pwchChars); 
    }

    public void ignorableWhitespace(ref string pwchChars)
    {
        Console.Out.WriteLine("空白（ホワイトスペース)");
    }

    public void processingInstruction(ref string pwchTarget, ref string pwchData)
    {
        Console.Out.WriteLine("PI:" + pwchTarget + "=" + pwchData);
    }

    public void endPrefixMapping(ref string pwchPrefix)
    {
    }

    public void putDocumentLocator(ISAXLocator pLocator)
    {
    }

    public void skippedEntity(ref string pwchName)
    {
    }

    public void startPrefixMapping(ref string pwchPrefix, ref string pwchUri)
    {
    }
}

// ライブラリMSXML2への参照追加が必要
public class DOMSax
{
    static void Main(string[] args)
    {
        if (args.Length == 0) {
            Console.WriteLine("XML文書を引数で指定してください。");
            return;
        }
        // The constructor does all the parsing, so the new object is not kept.
        new DOMSax(args[0]);
    }

    public DOMSax(string url)
    {
        try {
            SAXXMLReader rd = new SAXXMLReaderClass();
            MyContentHandler ch = new MyContentHandler();
            // Assigned before parseURL so that the events go to this handler.
            rd.contentHandler = ch;
            rd.parseURL(url);
        }
        catch (Exception ex) {
            Console.WriteLine(ex.Source);
            Console.WriteLine(ex.Message);
            Console.WriteLine(ex.ToString());
        }
    }
}
