/*
 * Wraps one Word document opened through Office interop, and each WordFile starts its own Word
 * Application instance. It offers reading, selecting and editing operations on that document. Text
 * is read in two ways: from AllText, a cached copy of the whole document content, and from live
 * Word ranges that start at the current selection. Edits made through the selection or through
 * Find do not update the cache, so ReloadText must run before cached reads can see them; only
 * PushIntoText edits both. NextChars(int, int) records its start in a shared cursor that
 * IsNextWordBold and NextWordFont measure from, so it must run before them. Close quits the whole
 * Word instance without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;

namespace Hamqusharot
{
    class WordFile
    {
        private Application WordApp;
        private Document docs;
        private int _unseenCursor;
        private Range _currRange;
        private string _allText;
        /// <summary>
        /// StoryLength counts every character in the selection's story, and subtracting one leaves
        /// out its final character. This gives the end point that NextChars(int) clips its ranges
        /// to.
        /// </summary>
        private int mTextLength
        {
            get
            {
                return docs.ActiveWindow.Selection.StoryLength - 1;
            }
        }

        public int TextLength
        {
            get
            {
                return mTextLength;
            }
        }

        public int SelectionStart
        {
            get
            {
                return docs.ActiveWindow.Selection.Start;
            }
        }

        public int SelectionEnd
        {
            get
            {
                return docs.ActiveWindow.Selection.End;
            }
        }

        public string FullName { get; private set; }
        public string Name { get; private set; }

        public bool IsOnTop
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Loads the document text on the first read and keeps it. An empty document is read again
        /// on every access, because an empty cache counts as not loaded.
        /// </summary>
        public string AllText
        {
            get
            {
                if (string.IsNullOrEmpty(_allText))
                    _allText = docs.Content.Text;
                return _allText;
            }
            set
            {
                if (string.IsNullOrEmpty(_allText))
                    _allText = docs.Content.Text;
                _allText = value;
            }
        }

        /// <summary>
        /// Opens the file with Word visible; the two-argument form lets the caller choose
        /// visibility.
        /// </summary>
        public WordFile(string FileName)
        {
            FullName = FileName;
            Open(true);
        }

        public WordFile(string FileName, bool pIsVisible)
        {
            FullName = FileName;
            Open(pIsVisible);
        }

        /// <summary>
        /// A new, empty document.
        /// </summary>
        public WordFile()
        {
            WordApp = new Application();
            docs = WordApp.Documents.Add();
        }

        /// <summary>
        /// The third argument opens the document writable (ReadOnly false) and the twelfth passes
        /// the visibility flag; the other arguments keep Word's defaults.
        /// </summary>
        private void Open(bool pIsVisible)
        {
            WordApp = new Application();

            Object oFileName = FullName;
            Object oMissing = Type.Missing;
            Object oFalse = false;
            Object oNull = System.Reflection.Missing.Value;
            Object oVisible = pIsVisible;

            try
            {
                docs = WordApp.Documents.Open(ref oFileName, ref oMissing, ref oFalse, ref oMissing, ref oMissing, ref oMissing,
                ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oNull, ref oVisible, ref oMissing, ref oMissing, ref oMissing, ref oMissing);


                WordApp.Visible = pIsVisible; //false means invisible

            }
            catch (Exception e)
            {
                string errorMessage = e.Message;

                // On any failure the Word instance started above is asked to quit through Close,
                // and then the original exception is rethrown unchanged.
                Close();
                throw;
            }
        }

        private void BringNikkudToFront(object sender, EventArgs e)
        {
        }

        public void Save()
        {
            docs.Save();
        }

        public void SaveAs(string pFileName)
        {
            object oFileName = pFileName;
            // Only a name ending in lowercase ".docx" is saved in the default format. Any other
            // name, such as "notes.doc" or "notes.DOCX", is saved in the older binary Word format.
            object oFormat = pFileName.EndsWith(".docx") ? WdSaveFormat.wdFormatDocumentDefault : WdSaveFormat.wdFormatDocument;
            docs.SaveAs2(ref oFileName, ref oFormat);
        }

        /// <summary>
        /// Quits the whole Word application and discards unsaved changes. The cast to _Application
        /// picks the Quit method over the Quit event of the same name, and COM errors are ignored.
        /// </summary>
        public void Close()
        {
            object oMissing = System.Reflection.Missing.Value;
            object saveChanges = WdSaveOptions.wdDoNotSaveChanges;

            try
            {
                ((_Application)WordApp).Quit(ref saveChanges, ref oMissing, ref oMissing);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
        }

        public void SetSelectionStart(int Position)
        {
            docs.ActiveWindow.Selection.Start = Position;
        }

        /// <summary>
        /// Replaces the selected text and collapses the selection to the end of the inserted text,
        /// so the next call works from just after it. RemoveFirstOccurance passes an empty string
        /// here to delete a found match.
        /// </summary>
        public void DotCurrentWord(string pDottedWord)
        {
            docs.ActiveWindow.Selection.Text = pDottedWord;
            docs.ActiveWindow.Selection.Start = docs.ActiveWindow.Selection.End;
        }

        public void Focus()
        {
            try
            {
                docs.ActiveWindow.SetFocus();
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
        }

        /// <summary>
        /// Collapses the selection onto its start.
        /// </summary>
        public void DeselectAll()
        {
            docs.ActiveWindow.Selection.End = docs.ActiveWindow.Selection.Start;
        }

        /// <summary>
        /// Highlights the selection yellow, copies it, steps right one character, types a slash,
        /// and pastes the copy with its original formatting. It then moves left one word, deletes
        /// the character before the cursor, and moves left two more words, so the outcome depends
        /// on Word's word boundaries around the pasted text.
        /// </summary>
        public void MultiplyWithHighlight()
        {
            object wdCharacter = WdUnits.wdCharacter;
            object wdWord = WdUnits.wdWord;
            object misVal = 1;
            object misValTwo = 2;
            object misValThree = 3;
            Highlight();
            docs.ActiveWindow.Selection.Copy();
            docs.ActiveWindow.Selection.MoveRight(ref wdCharacter,
            ref misVal);
            docs.ActiveWindow.Selection.TypeText("/");
            docs.ActiveWindow.Selection.PasteAndFormat(WdRecoveryType.wdFormatOriginalFormatting);
            docs.ActiveWindow.Selection.MoveLeft(ref wdWord,
            ref misVal);
            docs.ActiveWindow.Selection.TypeBackspace();
            docs.ActiveWindow.Selection.MoveLeft(ref wdWord,
            ref misValTwo);
        }

        public void Highlight()
        {
            docs.ActiveWindow.Selection.Range.HighlightColorIndex = WdColorIndex.wdYellow;
        }

        /// <summary>
        /// Indexes the cached AllText, not the live document, so it sees edits only after
        /// ReloadText.
        /// </summary>
        public char CharInPos(int pPos)
        {
            return AllText.ElementAt(pPos);
        }

        /// <summary>
        /// Sets the selection like SelectWithoutScroll, then scrolls the window so the new
        /// selection is visible.
        /// </summary>
        public void Select(int pStart, int pEnd)
        {
            object result = true;
            docs.ActiveWindow.Selection.SetRange(pStart, pEnd);
            docs.ActiveWindow.ScrollIntoView(docs.ActiveWindow.Selection.Range, ref result);
        }

        public void SelectWithoutScroll(int pStart, int pEnd)
        {
            docs.ActiveWindow.Selection.SetRange(pStart, pEnd);
        }

        /// <summary>
        /// Undoes exactly one step of the document's undo history.
        /// </summary>
        public void Cancel()
        {
            object oMissing = 1;
            docs.Undo(ref oMissing);
        }

        /// <summary>
        /// Used by NextChars(int) when the footnote pane is active. It joins the text of the
        /// footnotes in the selection, each prefixed by "☺ " and ended by "\r", and stops once the
        /// joined text reaches SelectionStart plus pLength. The slice is clipped to the end: with
        /// SelectionStart 10, pLength 5 and 12 joined characters, it returns the two characters at
        /// 10 and 11, and with SelectionStart 20 it returns an empty string.
        /// </summary>
        private string NextCharsFootnote(int pLength)
        {
            string result = string.Empty;
            foreach (Footnote footnote in docs.ActiveWindow.Selection.Footnotes)
            {
                result += "☺ " + footnote.Range.Text + "\r";
                if (result.Length - pLength >= SelectionStart)
                    break;
            }
            if (result.Length < SelectionStart + pLength)
                pLength = Math.Max(0, result.Length - SelectionStart);
            return result.Substring(Math.Min(SelectionStart, result.Length), pLength);
        }

        /// <summary>
        /// Reads from the cached AllText. When more than pLength characters follow pStart, exactly
        /// pLength are returned; otherwise the rest is returned without its final character. For
        /// example, with 100 characters, pStart 95 and pLength 10, the result is the four
        /// characters at positions 95 to 98.
        /// </summary>
        internal string NextChars(int pStart, int pLength)
        {
            string result = null;
            var txtLength = AllText.Length;
            if (txtLength - pStart > pLength)
            {
                int currLength = pLength;
                result = AllText.Substring(pStart, currLength);
                while (result == null)
                {
                    currLength += pLength;
                    result = AllText.Substring(pStart, currLength);
                }
            }
            else
            {
                result = AllText.Substring(pStart, txtLength - pStart - 1);
            }
            // Records pStart as the base position that IsNextWordBold and NextWordFont measure
            // from.
            _unseenCursor = pStart;
            if (result == null)
                result = string.Empty;
            return result;
        }

        /// <summary>
        /// Reads live text from the selection start rather than from the cache. When the window has
        /// more than one pane and the second pane's selection is active, footnote text is read
        /// instead.
        /// </summary>
        internal string NextChars(int pLength)
        {
            string result = null;
            var txtLength = mTextLength;
            var currPoint = docs.ActiveWindow.Selection.Start;
            Range footnoteRange = null;
            //If hasFootnote;
            if (docs.ActiveWindow.Panes.Count > 1 && docs.ActiveWindow.Panes[2].Selection.Active)
            {
                result = NextCharsFootnote(pLength);
            }
            else
            {
                // Takes a range of pLength characters when more than that remains before
                // TextLength, widening it by further steps of pLength while Word reports no text
                // for it. Otherwise the range runs to TextLength.
                if (txtLength - currPoint > pLength)
                {
                    int currLength = pLength;
                    _currRange = docs.Range(currPoint, currPoint + currLength);
                    while (_currRange.Text == null)
                    {
                        currLength += pLength;
                        _currRange = docs.Range(currPoint, currPoint + currLength);
                    }
                }
                else
                {
                    _currRange = docs.Range(currPoint, txtLength);
                }
                result = _currRange.Text;
                if (footnoteRange != null)
                    result += footnoteRange.Text;
                if (result == null)
                    result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Copies the selection, wraps the original in parentheses, pastes the copy after ") ", and
        /// then selects the pasted copy. Three characters are inserted before the copy: with start
        /// 10 and end 14, "(" sits at 10, the original at 11 to 14, then ")" and a space, so the
        /// copy is selected from 17 to 21.
        /// </summary>
        internal void MultipleWithParentheses()
        {
            object missing = WdUnits.wdCharacter;
            object misVal = 1;
            var start = SelectionStart;
            var end = SelectionEnd;
            var length = end - start;
            object iLength = length;
            docs.ActiveWindow.Selection.Copy();

            // Moving left collapses the selection to its start, which is where the opening
            // parenthesis is typed.
            docs.ActiveWindow.Selection.MoveLeft(ref missing,
            ref misVal);
            docs.ActiveWindow.Selection.TypeText("(");
            docs.ActiveWindow.Selection.MoveRight(ref missing,
            ref iLength);
            docs.ActiveWindow.Selection.TypeText(") ");
            docs.ActiveWindow.Selection.PasteAndFormat(WdRecoveryType.wdFormatOriginalFormatting);
            Select(start + length + 3, end + length + 3);
        }

        /// <summary>
        /// Reads the tracking flag from whichever document Word reports as active, which may not be
        /// this one. Any failure is treated as tracking off.
        /// </summary>
        public bool IsTrackMode()
        {
            try
            {
                return docs.Application.ActiveDocument.TrackRevisions;
            }
            catch
            {
                return false;
            }
        }

        internal void ColorSelectedWord()
        {
            docs.ActiveWindow.Selection.Range.Shading.BackgroundPatternColor = WdColor.wdColorLavender;
        }

        /// <summary>
        /// Resets the shading over pLength characters from pStart, undoing ColorSelectedWord's
        /// lavender.
        /// </summary>
        internal void RemoveColor(int pStart, int pLength)
        {
            docs.Range(pStart, pStart + pLength).Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
        }

        /// <summary>
        /// Measures from the position recorded by the last NextChars(int, int) call. Word reports a
        /// uniformly true property as -1, so a range that is only partly bold returns false.
        /// </summary>
        public bool IsNextWordBold(int pLengthBeforeWord)
        {
            Range range;
            range = docs.Range(_unseenCursor, _unseenCursor + pLengthBeforeWord);
            if (range.BoldBi == -1)
                return true;
            return false;
        }

        /// <summary>
        /// Uses the same base position as IsNextWordBold and returns the font name Word reports for
        /// the whole range.
        /// </summary>
        public string NextWordFont(int pLengthBeforeWord)
        {
            Range range;
            range = docs.Range(_unseenCursor, _unseenCursor + pLengthBeforeWord);
            return range.Font.Name;
        }

        public void MoveCursor(int CharsToMove)
        {
            object unit = WdUnits.wdCharacter;
            object count = CharsToMove;
            docs.ActiveWindow.Selection.MoveRight(ref unit, ref count);
        }

        /// <summary>
        /// Lists only styles flagged as quick styles, by their localized names.
        /// </summary>
        internal List<string> GetAllStyles()
        {
            List<string> list = new List<string>();
            foreach (Microsoft.Office.Interop.Word.Style style in docs.Styles)
            {
                if (style.QuickStyle)
                    list.Add(style.NameLocal);
            }
            return list;
        }

        /// <summary>
        /// Word's Characters collection is numbered from one, so the zero-based position is shifted
        /// by one.
        /// </summary>
        internal string NextWordStyle(int pWordLocation)
        {
            return ((Style)docs.Characters[pWordLocation + 1].get_Style()).NameLocal;
        }

        /// <summary>
        /// Inserts at the same position in both the cache and the document so the two stay aligned,
        /// provided they matched beforehand.
        /// </summary>
        internal void PushIntoText(int pLocation, string pTextToPush)
        {
            AllText = AllText.Substring(0, pLocation) + pTextToPush + AllText.Substring(pLocation);
            docs.Range(pLocation, pLocation).InsertAfter(pTextToPush);
        }

        /// <summary>
        /// Searches forward from the current selection, keeping whatever wildcard setting the Find
        /// object last had. On a match Word selects the found text, which callers such as
        /// RemoveFirstOccurance then act on.
        /// </summary>
        internal bool FindText(string pText)
        {
            docs.ActiveWindow.Selection.Find.ClearFormatting();
            docs.ActiveWindow.Selection.Find.Text = pText;
            docs.ActiveWindow.Selection.Find.Forward = true;
            docs.ActiveWindow.Selection.Find.Execute(Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing);
            return docs.ActiveWindow.Selection.Find.Found;
        }

        /// <summary>
        /// Empty search text combined with the ninth Execute argument (Format) set to true finds
        /// the next run in the given style. Its text is returned, or an empty string when no such
        /// run follows the selection.
        /// </summary>
        internal string GetWordsByStyle(string pStyleName)
        {
            object style = pStyleName;
            docs.ActiveWindow.Selection.Find.ClearFormatting();
            docs.ActiveWindow.Selection.Find.set_Style(ref style);
            docs.ActiveWindow.Selection.Find.Text = string.Empty;
            docs.ActiveWindow.Selection.Find.Forward = true;
            docs.ActiveWindow.Selection.Find.Execute(Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, true,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing);
            if (!docs.ActiveWindow.Selection.Find.Found)
                return string.Empty;
            return docs.ActiveWindow.Selection.Text;
        }

        /// <summary>
        /// The eleventh Execute argument requests replace-all. Formatting criteria are cleared
        /// before and after, but the search text and wildcard setting stay on the Find object.
        /// </summary>
        internal void ReplaceAll(string pTextToFind, string pTextToReplace, bool pMatchWildCards)
        {
            docs.ActiveWindow.Selection.Find.ClearFormatting();
            docs.ActiveWindow.Selection.Find.Replacement.ClearFormatting();
            docs.ActiveWindow.Selection.Find.MatchWildcards = pMatchWildCards;
            docs.ActiveWindow.Selection.Find.Text = pTextToFind;
            docs.ActiveWindow.Selection.Find.Replacement.Text = pTextToReplace;
            docs.ActiveWindow.Selection.Find.Forward = true;
            docs.ActiveWindow.Selection.Find.Execute(Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, WdReplace.wdReplaceAll, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing);
            docs.ActiveWindow.Selection.Find.ClearFormatting();
        }

        internal void PaintText(string pTextToFind, bool pMatchWildCards)
        {
            docs.ActiveWindow.Selection.Find.ClearFormatting();
            docs.ActiveWindow.Selection.Find.Replacement.ClearFormatting();
            docs.ActiveWindow.Selection.Find.MatchWildcards = pMatchWildCards;
            docs.ActiveWindow.Selection.Find.Text = pTextToFind;
            // The replacement "^&" reinserts each found text unchanged, so only the green colour
            // and bold formatting are applied.
            docs.ActiveWindow.Selection.Find.Replacement.Text = "^&";
            docs.ActiveWindow.Selection.Find.Replacement.Font.ColorIndex = WdColorIndex.wdGreen;
            docs.ActiveWindow.Selection.Find.Replacement.Font.BoldBi = 1;
            docs.ActiveWindow.Selection.Find.Forward = true;
            docs.ActiveWindow.Selection.Find.Execute(Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, WdReplace.wdReplaceAll, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing);
            // Resets the search state so that later FindText and ReplaceAll calls do not inherit
            // this pattern, its wildcards or its formatting.
            docs.ActiveWindow.Selection.Find.Text = string.Empty;
            docs.ActiveWindow.Selection.Find.Replacement.Text = string.Empty;
            docs.ActiveWindow.Selection.Find.Replacement.ClearFormatting();
            docs.ActiveWindow.Selection.Find.MatchWildcards = false;
        }

        internal void PaintText()
        {
            docs.ActiveWindow.Selection.Font.ColorIndex = WdColorIndex.wdGreen;
        }

        internal void RemoveFirstOccurance(string pTextToRemove)
        {
            bool found = FindText(pTextToRemove);
            if (found)
            {
                DotCurrentWord("");
            }
        }

        /// <summary>
        /// Must be called after selection or Find edits before AllText, CharInPos, NextChars(int,
        /// int) or IsKishurInText can see them.
        /// </summary>
        internal void ReloadText()
        {
            _allText = docs.Content.Text;
        }

        /// <summary>
        /// Returns true when pWord occurs with no digit directly after it, or at the very end of
        /// the text. With pWord "ab1" in "ab12 ab1.", the match at 0 is skipped because '2'
        /// follows, and the match at 5 makes the result true.
        /// </summary>
        public bool IsKishurInText(string pWord)
        {
            var index = AllText.IndexOf(pWord);
            while (index != -1)
            {
                if (index + pWord.Length == AllText.Length || !char.IsDigit(AllText.ElementAt(index + pWord.Length)))
                    return true;
                index = AllText.IndexOf(pWord, index + 1);
            }
            return false;
        }

        public void ReplaceSelection(string pText)
        {
            docs.ActiveWindow.Selection.Text = pText;
            docs.ActiveWindow.Selection.Start = docs.ActiveWindow.Selection.End;
        }
    }

    public struct Dibbur
    {
        public List<string> Words;
        public int Index;
        public bool Found;
    }

    public struct EqualResult
    {
        public bool IsEqual;
        public int Start;
        public int Length;
    }

    public struct OperatedSentence
    {
        public SentenceCut FirstWord;
        public SentenceCut SecondWord;
    }

    public struct SentenceCut
    {
        public string Word;
        public string UnProcessedWord;
        public string CharsBeforeWord;
    }

    public enum שיוך { Full, Kisur, Bituy, RasheTevoth }
}
