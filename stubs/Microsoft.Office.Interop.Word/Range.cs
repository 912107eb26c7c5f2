// A stand-in for Microsoft Word, which can't run here: ranges of a document held in memory, the
// selection, find and replace, and the formatting of characters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal Range(Document pDocument, int pStart, int pEnd)
        {
            Document = pDocument;
            Start = pStart;
            End = pEnd;
        }

        internal Document Document { get; private set; }
        public int Start { get; set; }
        public int End { get; set; }

        public string Text
        {
            get
            {
                return Document.Text.Substring(Start, End - Start);
            }
            set
            {
                int start = Start;
                Document.Replace(start, End, value);
                Start = start;
                End = start + value.Length;
            }
        }

        public WdColorIndex HighlightColorIndex
        {
            set
            {
                Apply(f => f.HighlightColorIndex = value);
            }
        }

        public int BoldBi
        {
            get
            {
                // A range that is only partly bold gives 0 here, where Word gives wdUndefined for
                // a mix.
                return Document.Formats.GetRange(Start, End - Start).All(f => f.BoldBi) ? -1 : 0;
            }
        }

        public Font Font
        {
            get
            {
                return new Font(this);
            }
        }

        public Shading Shading
        {
            get
            {
                return new Shading(this);
            }
        }

        public void InsertAfter(string pText)
        {
            Document.Replace(End, End, pText);
            End += pText.Length;
        }

        public object get_Style()
        {
            return Document.StyleAt(Start);
        }

        internal void Apply(Action<CharFormat> pChange)
        {
            for (int i = Start; i < End; i++)
                pChange(Document.Formats[i]);
        }
    }

    public class Selection : Range
    {
        private string _copied = string.Empty;

        internal Selection(Document pDocument) : base(pDocument, 0, 0)
        {
            Find = new Find(this);
        }

        /// <summary>
        /// Setting the start past the end moves the end with it.
        /// </summary>
        public new int Start
        {
            get
            {
                return base.Start;
            }
            set
            {
                base.Start = value;
                End = Math.Max(End, value);
            }
        }

        public int StoryLength
        {
            get
            {
                return Document.Text.Length;
            }
        }

        public Range Range
        {
            get
            {
                return new Range(Document, Start, End);
            }
        }

        public Find Find { get; private set; }

        /// <summary>
        /// This is always a new empty list, whatever the selection holds; Word gives the footnotes
        /// in the selected range.
        /// </summary>
        public List<Footnote> Footnotes
        {
            get
            {
                return new List<Footnote>();
            }
        }

        public bool Active
        {
            get
            {
                return true;
            }
        }

        public void SetRange(int pStart, int pEnd)
        {
            base.Start = pStart;
            End = pEnd;
        }

        /// <summary>
        /// Copy keeps the text in this selection instead of putting it on the clipboard as Word
        /// does. PasteAndFormat types that kept text back at the selection and ignores its recovery
        /// type, so nothing copied elsewhere is ever pasted.
        /// </summary>
        public void Copy()
        {
            _copied = Text;
        }

        public void PasteAndFormat(WdRecoveryType pType)
        {
            TypeText(_copied);
        }

        public void TypeText(string pText)
        {
            Text = pText;
            base.Start = End;
        }

        public void TypeBackspace()
        {
            if (Start == End && Start > 0)
                base.Start--;
            Text = string.Empty;
        }

        public void MoveRight(ref object pUnit, ref object pCount)
        {
            Move(pUnit, (int)pCount);
        }

        public void MoveLeft(ref object pUnit, ref object pCount)
        {
            Move(pUnit, -(int)pCount);
        }

        /// <summary>
        /// Collapses the selection and moves it by characters or to the start of a word.
        /// </summary>
        private void Move(object pUnit, int pCount)
        {
            int position = pCount > 0 ? End : Start;
            string text = Document.Text;
            for (int i = 0; i < Math.Abs(pCount); i++)
            {
                do
                    position = Math.Max(0, Math.Min(text.Length - 1, position + Math.Sign(pCount)));
                while (Equals(pUnit, WdUnits.wdWord) && position > 0 && position < text.Length - 1 &&
                    !(char.IsWhiteSpace(text[position - 1]) && !char.IsWhiteSpace(text[position])));
            }
            SetRange(position, position);
        }
    }

    public class Characters
    {
        private readonly Document _document;

        internal Characters(Document pDocument)
        {
            _document = pDocument;
        }

        public Range this[int pIndex]
        {
            get
            {
                return new Range(_document, pIndex - 1, pIndex);
            }
        }
    }

    public class Find
    {
        private readonly Selection _selection;
        private object _style;

        internal Find(Selection pSelection)
        {
            _selection = pSelection;
            Text = string.Empty;
            Replacement = new Replacement();
        }

        public string Text { get; set; }
        public bool Forward { get; set; }
        public bool MatchWildcards { get; set; }
        public bool Found { get; private set; }
        public Replacement Replacement { get; private set; }

        public void ClearFormatting()
        {
            _style = null;
        }

        public void set_Style(ref object pStyle)
        {
            _style = pStyle;
        }

        /// <summary>
        /// Without wdReplaceAll, selects the first match after the selection. With it, replaces every
        /// match in the document ("^&" is the found text) and gives it the replacement's formatting.
        /// </summary>
        public bool Execute(object pFindText, object pOption2, object pOption3, object pOption4, object pOption5,
            object pOption6, object pOption7, object pOption8, object pOption9, object pOption10, object pReplace,
            object pOption12, object pOption13, object pOption14, object pOption15)
        {
            // Of the fifteen arguments only pReplace is read. The search always uses Text even
            // when a find text is passed, and options such as matching case or whole words have no
            // effect, where Word searches for the FindText argument and applies those options.
            Document document = _selection.Document;
            int start, end;
            if (!Equals(pReplace, WdReplace.wdReplaceAll))
            {
                Found = Next(document, _selection.End, out start, out end);
                if (Found)
                    _selection.SetRange(start, end);
                return Found;
            }
            Found = false;
            for (int from = 0; Next(document, from, out start, out end); Found = true)
            {
                Range replaced = new Range(document, start, end);
                replaced.Text = Replacement.Text.Replace("^&", replaced.Text);
                Replacement.Font.Changes.ForEach(replaced.Apply);
                from = replaced.End;
            }
            return Found;
        }

        /// <summary>
        /// Finds the text (a .NET regular expression with wildcards) or, where a style is set, the next
        /// stretch of characters in that style, which ends with its paragraph's mark at the latest.
        /// </summary>
        private bool Next(Document pDocument, int pFrom, out int pStart, out int pEnd)
        {
            string text = pDocument.Text;
            if (_style != null)
            {
                string styleName = _style.ToString();
                pStart = pFrom;
                while (pStart < text.Length && pDocument.StyleAt(pStart)?.NameLocal != styleName)
                    pStart++;
                for (pEnd = pStart; pEnd < text.Length && pDocument.StyleAt(pEnd)?.NameLocal == styleName;)
                {
                    if (text[pEnd++] == '\r')
                        break;
                }
                return pEnd > pStart;
            }
            Match match = new Regex(MatchWildcards ? Text : Regex.Escape(Text)).Match(text, pFrom);
            pStart = match.Index;
            pEnd = match.Index + match.Length;
            return match.Success;
        }
    }

    public class Replacement
    {
        public Replacement()
        {
            ClearFormatting();
        }

        public string Text { get; set; }
        public Font Font { get; private set; }

        public void ClearFormatting()
        {
            Font = new Font(null);
        }
    }

    /// <summary>
    /// The font of a range; a replacement's font, without a range, keeps its changes until a replace.
    /// </summary>
    public class Font
    {
        private readonly Range _range;
        internal readonly List<Action<CharFormat>> Changes = new List<Action<CharFormat>>();

        internal Font(Range pRange)
        {
            _range = pRange;
        }

        public WdColorIndex ColorIndex
        {
            set
            {
                Change(f => f.ColorIndex = value);
            }
        }

        public int BoldBi
        {
            set
            {
                Change(f => f.BoldBi = value != 0);
            }
        }

        public string Name
        {
            get
            {
                // Gives the font of the first character only; Word gives an empty string when a
                // range mixes fonts.
                return _range.Document.Formats[_range.Start].FontName;
            }
        }

        private void Change(Action<CharFormat> pChange)
        {
            Changes.Add(pChange);
            if (_range != null)
                _range.Apply(pChange);
        }
    }

    public class Shading
    {
        private readonly Range _range;

        internal Shading(Range pRange)
        {
            _range = pRange;
        }

        public WdColor BackgroundPatternColor
        {
            set
            {
                _range.Apply(f => f.BackgroundPatternColor = value);
            }
        }
    }
}
