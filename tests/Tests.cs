/*
 * Checks the console output of two programs by building each one's DOMSax on a temporary XML file,
 * or by running its entry point with no arguments. Output redirects Console.Out around the call
 * and splits what was printed into lines, which each test compares with its expected list.
 */
extern alias DOMSaxPart;
extern alias COMSaxPart;

using System;
using System.IO;
using System.Reflection;
using Xunit;

// Console.Out is global: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    // Runs the action with Console.Out caught, and returns the lines it printed.
    static string[] Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter caught = new StringWriter();
        Console.SetOut(caught);
        // Restoring in finally keeps a throwing action from leaving Console.Out redirected for
        // later tests.
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        // Blank lines are dropped, so an expected list never holds an empty entry.
        return caught.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    static string WriteXml(string xml)
    {
        // Each call makes a new temp file, which the tests don't delete.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, xml);
        return path;
    }

    static string[] RunMain(Assembly program)
    {
        // Main is static, so the target is null; an empty string array stands for no command-line
        // arguments.
        return Output(() => program.EntryPoint.Invoke(null, new object[] { new string[0] }));
    }

    [Fact]
    public void DOMSaxPrintsEveryNode()
    {
        string path = WriteXml("<r>\n  <b>hi</b><?t d?>\n</r>");
        Assert.Equal(new[] {
            "r=:XmlNodeType=Element",
            "(Whitespace):XmlNodeType=Whitespace",
            "b=:XmlNodeType=Element",
            "=hi:XmlNodeType=Text",
            "b=:XmlNodeType=EndElement",
            "t=d:XmlNodeType=ProcessingInstruction",
            "(Whitespace):XmlNodeType=Whitespace",
            "r=:XmlNodeType=EndElement",
        }, Output(() => new DOMSaxPart::DOMSax(path)));
    }

    [Fact]
    public void DOMSaxWithoutArgumentPrompts()
    {
        Assert.Equal(new[] { "XML文書を引数で指定してください。" }, RunMain(typeof(DOMSaxPart::DOMSax).Assembly));
    }

    [Fact]
    public void COMSaxPrintsSaxEvents()
    {
        // The newline before <r> and the one after </r> lie at depth 0, so the reader reports no
        // character events for them.
        string path = WriteXml("<?xml version=\"1.0\"?>\n<?style x?>\n<r xmlns:p=\"urn:p\">\n"
            + "  <p:b>hi</p:b><c>   </c><d><![CDATA[z]]></d><?t d?><e>\ty</e>\n</r>\n");
        Assert.Equal(new[] {
            "startDocument",
            "PI:style=x",
            "Element::r:r",
            "Character:制御文字",
            "Element:urn:p:b:p:b",
            "Character:hi",
            "Element::c:c",
            "Character:長さ3の空白",
            "Element::d:d",
            "Character:z",
            "PI:t=d",
            "Element::e:e",
            "Character:\ty",
            "Character:制御文字",
            "endDocument",
        }, Output(() => new COMSaxPart::DOMSax(path)));
    }

    [Fact]
    public void COMSaxPrintsErrorForMissingFile()
    {
        // A fresh Guid gives a name no file has.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        string[] lines = Output(() => new COMSaxPart::DOMSax(path));
        Assert.Contains(lines, line => line.StartsWith("System.IO.FileNotFoundException"));
        // The reader opens the file before startDocument, so a missing file must stop it before
        // any event is printed.
        Assert.DoesNotContain("startDocument", lines);
    }

    [Fact]
    public void COMSaxWithoutArgumentPrompts()
    {
        Assert.Equal(new[] { "XML文書を引数で指定してください。" }, RunMain(typeof(COMSaxPart::DOMSax).Assembly));
    }
}
