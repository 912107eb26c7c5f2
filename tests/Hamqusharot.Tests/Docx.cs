/*
 * Builds a minimal Word package in a new temporary file from marked-up strings, one per paragraph,
 * and reads a package's main document back into the same markup, so tests can compare saved output
 * as plain arrays. Writer and reader agree on the style IDs DHP and DH: Write gives them the two
 * constants as names, and Read recognises only the IDs. Each Write makes a new GUID-named file
 * that nothing here deletes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Hamqusharot.Tests
{
    /// <summary>
    /// Writes and reads small .docx documents: text in {braces} is in the character style of the
    /// dibbur hammathil, a paragraph after '=' in its paragraph style; read back, text in
    /// &lt;angle brackets&gt; is green and bold.
    /// </summary>
    static class Docx
    {
        public const string DibburStyle = "דיבור המתחיל";
        public const string DibburParagraphStyle = "פסקת דיבור";
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public static string Write(params string[] pParagraphs)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // These four parts make a package that Word opens. The content types cover every
                // .rels and .xml entry and override the two main parts, the package relationship
                // points at document.xml, and document.xml.rels links styles.xml so the DH and DHP
                // IDs used in the runs name declared styles.
                Add(zip, "[Content_Types].xml", XElement.Parse("<Types xmlns='http://schemas.openxmlformats.org/package/2006/content-types'>" +
                    "<Default Extension='rels' ContentType='application/vnd.openxmlformats-package.relationships+xml'/><Default Extension='xml' ContentType='application/xml'/>" +
                    "<Override PartName='/word/document.xml' ContentType='application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml'/>" +
                    "<Override PartName='/word/styles.xml' ContentType='application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml'/></Types>"));
                Add(zip, "_rels/.rels", XElement.Parse("<Relationships xmlns='http://schemas.openxmlformats.org/package/2006/relationships'><Relationship Id='rId1' " +
                    "Type='http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument' Target='word/document.xml'/></Relationships>"));
                Add(zip, "word/_rels/document.xml.rels", XElement.Parse("<Relationships xmlns='http://schemas.openxmlformats.org/package/2006/relationships'><Relationship Id='rId1' " +
                    "Type='http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles' Target='styles.xml'/></Relationships>"));
                Add(zip, "word/styles.xml", XElement.Parse("<w:styles xmlns:w='" + W + "'>" +
                    "<w:style w:type='paragraph' w:default='1' w:styleId='Normal'><w:name w:val='Normal'/><w:qFormat/></w:style>" +
                    "<w:style w:type='character' w:default='1' w:styleId='DefaultParagraphFont'><w:name w:val='Default Paragraph Font'/></w:style>" +
                    "<w:style w:type='paragraph' w:styleId='DHP'><w:name w:val='" + DibburParagraphStyle + "'/><w:qFormat/></w:style>" +
                    "<w:style w:type='character' w:styleId='DH'><w:name w:val='" + DibburStyle + "'/><w:qFormat/></w:style></w:styles>"));
                // Each paragraph becomes a w:p, and a leading '=' adds the DHP paragraph style and
                // is stripped. The regex splits the rest into runs, so "=a{b}c" gives three runs:
                // "a", "b" with rStyle DH, and "c". '=' and an unclosed '{' match neither
                // alternative and write no text. xml:space preserve keeps the spaces at run edges,
                // as in " - x".
                Add(zip, "word/document.xml", new XElement(W + "document", new XElement(W + "body", pParagraphs.Select(p => new XElement(W + "p",
                    p.StartsWith("=") ? new XElement(W + "pPr", new XElement(W + "pStyle", new XAttribute(W + "val", "DHP"))) : null,
                    Regex.Matches(p.TrimStart('='), "{([^}]*)}|[^{=]+").Cast<Match>().Select(m => new XElement(W + "r",
                        m.Groups[1].Success ? new XElement(W + "rPr", new XElement(W + "rStyle", new XAttribute(W + "val", "DH"))) : null,
                        new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), m.Groups[1].Success ? m.Groups[1].Value : m.Value))))))));
            }
            return path;
        }

        public static string[] Read(string pPath)
        {
            using (ZipArchive zip = ZipFile.OpenRead(pPath))
            {
                // Every w:p at any depth is read, but only runs that are its direct children, so
                // text in runs nested inside other elements is not returned.
                return XDocument.Load(zip.GetEntry("word/document.xml").Open()).Descendants(W + "p")
                    .Select(p => (p.Descendants(W + "pStyle").Any(s => (string)s.Attribute(W + "val") == "DHP") ? "=" : string.Empty) +
                        string.Concat(p.Elements(W + "r").Select(Render))).ToArray();
            }
        }

        private static string Render(XElement pRun)
        {
            string text = string.Concat(pRun.Elements(W + "t").Select(t => t.Value));
            XElement properties = pRun.Element(W + "rPr");
            // The angle brackets go on first and the braces around them, so a styled marker reads
            // as {<#1>}. A run needs both w:bCs, the complex-script bold, and the exact colour
            // 008000.
            if (properties?.Element(W + "bCs") != null && (string)properties.Element(W + "color")?.Attribute(W + "val") == "008000")
                text = "<" + text + ">";
            if (properties?.Element(W + "rStyle") != null)
                text = "{" + text + "}";
            return text;
        }

        /// <summary>
        /// Each entry's stream is closed before the next entry is created, since a ZipArchive in
        /// Create mode allows only one entry open for writing.
        /// </summary>
        private static void Add(ZipArchive pZip, string pName, XElement pContent)
        {
            using (Stream stream = pZip.CreateEntry(pName).Open())
                pContent.Save(stream);
        }
    }
}
