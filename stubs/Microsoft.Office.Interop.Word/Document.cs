// A stand-in for Microsoft Word, which can't run here: a document held in memory. It opens a .docx
// (its paragraphs' text and styles, and the colour and bold of its runs), or makes a new one, and saves it
// back or under another .docx name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly Dictionary<WdColorIndex, string> Colors = new Dictionary<WdColorIndex, string>
        {
            { WdColorIndex.wdYellow, "FFFF00" },
            { WdColorIndex.wdGreen, "008000" }
        };
        private string _fileName;
        private readonly XDocument _xml;
        internal string Text = "\r";
        internal List<CharFormat> Formats = new List<CharFormat> { new CharFormat() };

        private Document()
        {
            ActiveWindow = new Window(this);
            Styles = new List<Style>();
            Characters = new Characters(this);
        }

        internal Document(string pFileName, Application pApplication) : this()
        {
            if (!pFileName.EndsWith(".docx", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The stand-in for Word opens .docx documents only: " + pFileName);
            _fileName = pFileName;
            Application = pApplication;
            using (ZipArchive zip = ZipFile.OpenRead(pFileName))
            {
                // Only the main body part is read; headers, footers and notes are left out, though
                // Word exposes them.
                _xml = XDocument.Load(zip.GetEntry("word/document.xml").Open());
                ZipArchiveEntry styles = zip.GetEntry("word/styles.xml");
                if (styles != null)
                    Styles.AddRange(XDocument.Load(styles.Open()).Root.Elements(W + "style").Select(s => new Style(s)));
            }
            Style normal = Styles.FirstOrDefault(s => s.IsDefaultParagraphStyle);
            StringBuilder text = new StringBuilder();
            Formats.Clear();
            foreach (XElement paragraph in _xml.Descendants(W + "p"))
            {
                Style paragraphStyle = FindStyle(paragraph.Element(W + "pPr"), "pStyle") ?? normal;
                foreach (XElement run in paragraph.Descendants(W + "r"))
                {
                    XElement properties = run.Element(W + "rPr");
                    // Only yellow and green text colours are recognised, and any other colour
                    // reads as wdAuto. Highlight and shading keep their defaults, whereas Word
                    // reports each run's own values.
                    CharFormat format = new CharFormat
                    {
                        ParagraphStyle = paragraphStyle,
                        CharacterStyle = FindStyle(properties, "rStyle"),
                        ColorIndex = Colors.FirstOrDefault(c => c.Value == (string)properties?.Element(W + "color")?.Attribute(W + "val")).Key,
                        BoldBi = properties?.Element(W + "bCs") != null,
                        FontName = (string)properties?.Element(W + "rFonts")?.Attribute(W + "cs")
                    };
                    // Only text and tab elements add characters. Breaks, symbols and note
                    // references add none here, so positions can fall short of Word's, which
                    // counts them.
                    foreach (XElement part in run.Elements())
                        Append(text, part.Name == W + "t" ? part.Value : part.Name == W + "tab" ? "\t" : string.Empty, format);
                }
                Append(text, "\r", new CharFormat { ParagraphStyle = paragraphStyle });
            }
            Text = text.ToString();
            ActiveWindow.Active = true;
        }

        /// <summary>
        /// A new, empty document, with no file until it is saved.
        /// </summary>
        internal Document(Application pApplication) : this()
        {
            Application = pApplication;
            _xml = new XDocument(new XElement(W + "document", new XElement(W + "body")));
            ActiveWindow.Active = true;
        }

        public Window ActiveWindow { get; private set; }
        public Application Application { get; private set; }
        /// <summary>
        /// Holds only the styles defined in the package, in a plain list; Word's collection also
        /// has built-in styles and is indexed by name.
        /// </summary>
        public List<Style> Styles { get; private set; }
        public Characters Characters { get; private set; }

        public Range Content
        {
            get
            {
                return new Range(this, 0, Text.Length);
            }
        }

        /// <summary>
        /// Always false in this stub; Word gives the document's own setting.
        /// </summary>
        public bool TrackRevisions
        {
            get
            {
                return false;
            }
        }

        public Range Range(int pStart, int pEnd)
        {
            return new Range(this, pStart, pEnd);
        }

        /// <summary>
        /// The stand-in keeps no history of changes, so there is nothing to undo.
        /// </summary>
        public void Undo(ref object pTimes)
        {
        }

        /// <summary>
        /// Rewrites the body from the text alone, keeping paragraph and character styles, bold-bi
        /// and the two colours. Tables, images, fonts, highlight, shading and other body content
        /// are dropped, whereas Word saves the whole document.
        /// </summary>
        public void Save()
        {
            XElement body = _xml.Root.Element(W + "body");
            body.Elements().Where(e => e.Name != W + "sectPr").Remove();
            List<XElement> paragraphs = new List<XElement>();
            for (int start = 0, end; start < Text.Length; start = end + 1)
            {
                end = Text.IndexOf('\r', start);
                Style paragraphStyle = Formats[end].ParagraphStyle;
                XElement paragraph = new XElement(W + "p", new XElement(W + "pPr",
                    paragraphStyle == null ? null : new XElement(W + "pStyle", new XAttribute(W + "val", paragraphStyle.Id))));
                for (int i = start, j; i < end; i = j)
                {
                    XElement properties = RunProperties(Formats[i]);
                    for (j = i; j < end && XNode.DeepEquals(RunProperties(Formats[j]), properties); j++)
                    {
                    }
                    string[] parts = Text.Substring(i, j - i).Split('\t');
                    XElement run = new XElement(W + "r", properties, TextElement(parts[0]));
                    foreach (string part in parts.Skip(1))
                        run.Add(new XElement(W + "tab"), TextElement(part));
                    paragraph.Add(run);
                }
                paragraphs.Add(paragraph);
            }
            body.AddFirst(paragraphs);
            using (ZipArchive zip = ZipFile.Open(_fileName, ZipArchiveMode.Update))
            {
                zip.GetEntry("word/document.xml").Delete();
                using (Stream stream = zip.CreateEntry("word/document.xml").Open())
                    _xml.Save(stream);
            }
        }

        /// <summary>
        /// Saves the document under another name, from then on its own; a new document gets a package of its own.
        /// </summary>
        public void SaveAs2(ref object pFileName, ref object pFileFormat)
        {
            if (!Equals(pFileFormat, WdSaveFormat.wdFormatDocumentDefault))
                throw new NotSupportedException("The stand-in for Word saves .docx documents only: " + pFileName);
            string fileName = (string)pFileName;
            if (_fileName == null)
            {
                using (ZipArchive zip = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
                        writer.Write("<Types xmlns='http://schemas.openxmlformats.org/package/2006/content-types'><Default Extension='rels' " +
                            "ContentType='application/vnd.openxmlformats-package.relationships+xml'/><Override PartName='/word/document.xml' " +
                            "ContentType='application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml'/></Types>");
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("_rels/.rels").Open()))
                        writer.Write("<Relationships xmlns='http://schemas.openxmlformats.org/package/2006/relationships'><Relationship Id='rId1' " +
                            "Type='http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument' Target='word/document.xml'/></Relationships>");
                    zip.CreateEntry("word/document.xml");
                }
            }
            else if (_fileName != fileName)
                File.Copy(_fileName, fileName, true);
            _fileName = fileName;
            Save();
        }

        /// <summary>
        /// Replaces the text between two positions. Positions after it move with it; new text takes the
        /// formatting of the text it replaces, else of the character before it (at the start, after it).
        /// </summary>
        internal void Replace(int pStart, int pEnd, string pText)
        {
            CharFormat format = Formats[pEnd > pStart || pStart == 0 ? pStart : pStart - 1];
            Text = Text.Remove(pStart, pEnd - pStart).Insert(pStart, pText);
            Formats.RemoveRange(pStart, pEnd - pStart);
            Formats.InsertRange(pStart, pText.Select(c => format.Clone()));
            Range selection = ActiveWindow.Selection;
            int shift = pText.Length - (pEnd - pStart);
            selection.Start = selection.Start >= pEnd ? selection.Start + shift : Math.Min(selection.Start, pStart);
            selection.End = selection.End >= pEnd ? selection.End + shift : Math.Min(selection.End, pStart);
        }

        /// <summary>
        /// A character's style: its run's character style, else its paragraph's style.
        /// </summary>
        internal Style StyleAt(int pPosition)
        {
            int paragraphEnd = Text.IndexOf('\r', pPosition);
            return Formats[pPosition].CharacterStyle ?? Formats[paragraphEnd < 0 ? pPosition : paragraphEnd].ParagraphStyle;
        }

        private Style FindStyle(XElement pProperties, string pElement)
        {
            string id = (string)pProperties?.Element(W + pElement)?.Attribute(W + "val");
            return Styles.FirstOrDefault(s => id != null && s.Id == id);
        }

        private void Append(StringBuilder pText, string pAdded, CharFormat pFormat)
        {
            pText.Append(pAdded);
            Formats.AddRange(pAdded.Select(c => pFormat.Clone()));
        }

        private static XElement RunProperties(CharFormat pFormat)
        {
            return new XElement(W + "rPr",
                pFormat.CharacterStyle == null ? null : new XElement(W + "rStyle", new XAttribute(W + "val", pFormat.CharacterStyle.Id)),
                pFormat.BoldBi ? new XElement(W + "bCs") : null,
                pFormat.ColorIndex == WdColorIndex.wdAuto ? null : new XElement(W + "color", new XAttribute(W + "val", Colors[pFormat.ColorIndex])));
        }

        private static XElement TextElement(string pText)
        {
            return new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), pText);
        }
    }

    /// <summary>
    /// The style and formatting of one character.
    /// </summary>
    internal class CharFormat
    {
        public Style ParagraphStyle;
        public Style CharacterStyle;
        public WdColorIndex ColorIndex;
        public bool BoldBi;
        public WdColorIndex HighlightColorIndex;
        public WdColor BackgroundPatternColor;
        public string FontName;

        public CharFormat Clone()
        {
            return (CharFormat)MemberwiseClone();
        }
    }

    public class Style
    {
        internal Style(XElement pStyle)
        {
            XNamespace w = Document.W;
            Id = (string)pStyle.Attribute(w + "styleId");
            NameLocal = (string)pStyle.Element(w + "name")?.Attribute(w + "val") ?? Id;
            QuickStyle = pStyle.Element(w + "qFormat") != null;
            IsDefaultParagraphStyle = (string)pStyle.Attribute(w + "type") == "paragraph" && (string)pStyle.Attribute(w + "default") == "1";
        }

        internal string Id { get; private set; }
        internal bool IsDefaultParagraphStyle { get; private set; }
        public string NameLocal { get; private set; }
        public bool QuickStyle { get; private set; }
    }
}
