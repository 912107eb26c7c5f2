/*
 * Keeps the path, type and search position of the document being edited, and forwards most editing
 * and formatting calls to a WordFile. A .txt file is read into and written from a RichTextBox,
 * while .doc, .docx, .docm and .rtf files are opened through WordFile. OpenFile or SaveNewFile
 * must run first, since they set TypeOfFile, which decides how SaveFile writes, and create
 * MyWordFile, which every WD method and every text search uses. The search methods read text at
 * _locationInFile through WordFile.NextChars and compare it with the wanted words using fuzzy or
 * dictionary-aware matching. On a match they move _locationInFile, so the next search starts from
 * there, and PushIntoText also advances it past inserted text. WordFile calls that fail with
 * RPC_E_CALL_REJECTED are retried for a time before the error is passed on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Hamqusharot
{
    /// <summary>
    /// Class of the current file, storing all relevant data of the file.
    /// </summary>
    class FileAccess
    {
        /// <summary>
        /// Chosen by OpenFile and SaveNewFile from the file extension; SaveFile dispatches on it,
        /// and it stays None (the enum default) until a recognised extension is opened or saved.
        /// </summary>
        public FileType TypeOfFile;

        /// <summary>
        /// Extension suffixes matched with string.EndsWith, which is case-sensitive, so a name
        /// ending in ".TXT" matches none of them.
        /// </summary>
        private const string TxtEnd = ".txt";
        private const string Word3End = ".doc";
        private const string Word7End = ".docx";
        private const string RTFEnd = ".rtf";

        /// <summary>
        /// Stays null until OpenFile sees a Word or .rtf extension, or SaveNewFile saves to .doc or
        /// .docx; every method that forwards to it needs one of those calls first.
        /// </summary>
        private WordFile MyWordFile;
        /// <summary>
        /// Character offset into the document text where the next search begins; read and moved by
        /// both GetWordsLocation overloads, PushIntoText, WDMoveCursor and MoveLocationByCursor.
        /// </summary>
        private int _locationInFile;
        /// <summary>
        /// Null until FillDictionary runs; while it is null, IsEqual goes straight to the
        /// letter-based comparison.
        /// </summary>
        private Dictionary dict;

        private OpenFileDialog Open { get; set; }
        private SaveFileDialog Save { get; set; }

        #region Properties

        public string Name { get; private set; }
        public string FullName { get; private set; }
        /// <summary>
        /// Both read MyWordFile, so they need an open Word document; GetNextDibburHamathil compares
        /// them to tell whether the cursor is at the end of the text.
        /// </summary>
        public int TextLength { get { return MyWordFile.TextLength; } }
        public int SelectionStart { get { return MyWordFile.SelectionStart; } }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A new instance starts with TypeOfFile equal to None, so the Word check below finds
        /// nothing to close.
        /// </summary>
        public FileAccess()
        {
            if (this.TypeOfFile == FileType.Word)
            {
                this.MyWordFile.Close();
            }
            this.Open = new OpenFileDialog();
            // Each label and pattern pair is separated by '|', which gives six entries, and the
            // last entry matches every file.
            Open.Filter = "קבצי טקסט עשיר (*.rtf)|*.rtf|קבצי טקסט (*.txt)|*.txt|קבצי וורד 2003 (*.doc)|*.doc|קבצי וורד (*.docx)|*.docx|קבצי נחמן (*.givald)|*.givald|כל הקבצים|*.*";
            // FilterIndex is 1-based, so 6 preselects the last entry, the all-files pattern.
            Open.FilterIndex = 6;
            this.TypeOfFile = FileType.None;
            this._locationInFile = 0;
        }

        /// <summary>
        /// Sets only FullName; Name and the Open dialog stay unset, and TypeOfFile stays None until
        /// OpenFile runs.
        /// </summary>
        public FileAccess(string pFilePath)
        {
            this.FullName = pFilePath;
            this._locationInFile = 0;
        }

        #endregion Constructors

        #region Open

        private DialogResult ShowDialog()
        {
            return Open.ShowDialog();
        }

        /// <summary>
        /// Reads the whole file at FullName at once with the encoding the caller passes; only the
        /// .txt branch of OpenFile uses it.
        /// </summary>
        private string GetFileContent(System.Text.Encoding FileEncoding)
        {
            return File.ReadAllText(FullName, FileEncoding);
        }

        public void WDCloseFile()
        {
            this.MyWordFile.Close();
        }
        /// <summary>
        /// Picks the loading path from the end of FullName: .txt goes into the RichTextBox as plain
        /// text, while Word and .rtf files are opened by WordFile and the box is emptied. Any other
        /// extension loads nothing and keeps the previous TypeOfFile.
        /// </summary>
        public void OpenFile(RichTextBox Rich, System.Text.Encoding FileEncoding, bool pIsVisible)
        {
            if (FullName.EndsWith(TxtEnd))
            {
                TypeOfFile = FileType.Text;
                Rich.Text = GetFileContent(FileEncoding);
            }
            else if (FullName.EndsWith(Word7End) || FullName.EndsWith(Word3End) || FullName.EndsWith(".docm") || FullName.EndsWith(RTFEnd))
            {
                // An .rtf file opened here becomes FileType.Word, not RichText, so saving it later
                // goes through MyWordFile.Save.
                MyWordFile = new WordFile(FullName, pIsVisible);
                Rich.Clear();
                TypeOfFile = FileType.Word;
            }
        }

        #endregion Open

        #region Save

        /// <summary>
        /// Writes the document back in the way TypeOfFile says; when the type is None nothing is
        /// written. It returns Name, which only SaveNewFile assigns, so a document opened by path
        /// and never saved-as returns null.
        /// </summary>
        public string SaveFile(RichTextBox Rich, System.Text.Encoding CurrentEncoding)
        {
            if (TypeOfFile == FileType.Text)
            {
                File.WriteAllText(FullName, Rich.Text, CurrentEncoding);
            }
            else if (TypeOfFile == FileType.RichText)
            {
                Rich.SaveFile(FullName);
            }
            else if (TypeOfFile == FileType.Word)
            {
                MyWordFile.Save();
            }
            return Name;
        }
        /// <summary>
        /// Asks for a target path, switches TypeOfFile to match the chosen extension, and then
        /// saves through SaveFile. If the dialog is cancelled, nothing changes and the current Name
        /// is returned.
        /// </summary>
        internal string SaveNewFile(RichTextBox RichBox, System.Text.Encoding FormEncoding)
        {
            Save = new SaveFileDialog();

            Save.Filter = "טקסט עשיר (*.rtf)|*.rtf|טקסט (*.txt)|*.txt|וורד (*.doc, *.docx) |*.doc*|הכל|*.*";
            DialogResult res = Save.ShowDialog();
            if (res == DialogResult.OK)
            {
                // Keeps the text after the last backslash, so "C:\docs\a.txt" gives "a.txt".
                Name = Save.FileName.Substring(Save.FileName.LastIndexOf('\\') + 1);
                FullName = Save.InitialDirectory + Save.FileName;
                // Moving from a Word document to .txt or .rtf closes the Word document first,
                // because from then on the text is saved from the RichTextBox.
                if (Save.FileName.EndsWith(TxtEnd))
                {
                    if (this.TypeOfFile == FileType.Word)
                        MyWordFile.Close();
                    TypeOfFile = FileType.Text;
                }
                else if (Save.FileName.EndsWith(RTFEnd))
                {
                    if (this.TypeOfFile == FileType.Word)
                        MyWordFile.Close();
                    TypeOfFile = FileType.RichText;
                }
                else if (Save.FileName.EndsWith(Word3End) || Save.FileName.EndsWith(Word7End))
                {
                    // When the current content is not already in Word, a new WordFile is created
                    // and filled with the whole RichTextBox text at offset 0 before SaveAs.
                    if (this.TypeOfFile != FileType.Word)
                    {
                        MyWordFile = new WordFile();
                        MyWordFile.PushIntoText(0, RichBox.Text);
                    }
                    TypeOfFile = FileType.Word;
                    MyWordFile.SaveAs(FullName);
                }
                // For an extension that matches no branch, such as one chosen through the
                // all-files filter, the previous TypeOfFile still decides how this call writes.
                SaveFile(RichBox, FormEncoding);
            }
            return Name;
        }

        public void WDDotCurrentWord(string pDottedWord)
        {
            MyWordFile.DotCurrentWord(pDottedWord);
        }

        public void WDSetSelectionStart(int Position)
        {
            MyWordFile.SetSelectionStart(Position);
        }
        public bool WDIsOnTop()
        {
            return MyWordFile.IsOnTop;
        }
        public void WDDeselectAll()
        {
            MyWordFile.DeselectAll();
        }

        #endregion Save

        #region Text Handling

        public void Focus()
        {
            MyWordFile.Focus();
        }

        public void WDMultiplyWithHighlight()
        {
            MyWordFile.MultiplyWithHighlight();
        }

        public char WDCharInPosition(int pPosition)
        {
            return MyWordFile.CharInPos(pPosition);
        }
        public void WDSelect(int pStart, int pEnd)
        {
            MyWordFile.Select(pStart, pEnd);
        }
        public void WDSelectWithoutScroll(int pStart, int pEnd)
        {
            MyWordFile.SelectWithoutScroll(pStart, pEnd);
        }

        public void WDCancel()
        {
            MyWordFile.Cancel();
        }
        internal string NextChars(int pLength)
        {
            return MyWordFile.NextChars(pLength);
        }

        internal void MultiplyInitialsWithParentheses()
        {
            MyWordFile.MultipleWithParentheses();
        }

        internal bool WDIsTrackMode()
        {
            return MyWordFile.IsTrackMode();
        }

        internal void WDColorSelectedText()
        {
            MyWordFile.ColorSelectedWord();
        }

        internal void WDRemoveColor(int pStart, int pLength)
        {
            MyWordFile.RemoveColor(pStart, pLength);
        }

        internal bool WDIsNextWordBold(int pLengthBeforeWord)
        {
            return MyWordFile.IsNextWordBold(pLengthBeforeWord);
        }

        internal string WDNextWordFont(int pLengthBeforeWord)
        {
            return MyWordFile.NextWordFont(pLengthBeforeWord);
        }

        /// <summary>
        /// Moves only the search offset used by GetWordsLocation; the Word selection is not
        /// touched.
        /// </summary>
        public void WDMoveCursor(int pCharsToMove)
        {
            _locationInFile += pCharsToMove;
        }

        #endregion Text Handling

        #region More text handling

        /// <summary>
        /// Returns the WordFile's whole text typed as object.
        /// </summary>
        internal object AllText()
        {
            return MyWordFile.AllText;
        }

        /// <summary>
        /// Both overloads read a run of characters through MyWordFile.NextChars; the two-argument
        /// overload, which reads from an explicit offset, is the one the search methods use.
        /// </summary>
        private string CutNextWords(int pLength)
        {
            string returned = string.Empty;
            returned = MyWordFile.NextChars(pLength);
            return returned;
        }
        private string CutNextWords(int pStart, int pLength)
        {
            string returned = string.Empty;
            returned = MyWordFile.NextChars(pStart, pLength);
            return returned;
        }
        private bool IsNextWordBold(int pLengthBeforeWord)
        {
            return MyWordFile.IsNextWordBold(pLengthBeforeWord);
        }

        #endregion More text handling

        #region Dibbur Hamathil

        /// <summary>
        /// Reads the next run of text in the given style, keeps only word characters, spaces and
        /// square brackets, and splits it into words. An empty list means there is no styled text,
        /// or the cleaned text is empty with the selection at the end of the document. A list
        /// holding one empty string means text was found but no word survived cleaning.
        /// </summary>
        internal List<string> GetNextDibburHamathil(string pStyleName)
        {
            List<string> returned = new List<string>();
            string nextSentence = string.Empty;
            try
            {
                nextSentence = MyWordFile.GetWordsByStyle(pStyleName);
            }
            catch (Exception e)
            {
                // Word rejects COM calls while it is busy; the call is retried up to 10 times, 3
                // seconds apart (about 30 seconds at most). Any other error, or a rejection on the
                // tenth retry, is thrown again with the method name appended.
                if (e.Message.Contains("RPC_E_CALL_REJECTED"))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        System.Threading.Thread.Sleep(3000);
                        try
                        {
                            nextSentence = MyWordFile.GetWordsByStyle(pStyleName);
                            break;
                        }
                        catch (Exception e2)
                        {
                            if (!e2.Message.Contains("RPC_E_CALL_REJECTED") || i == 9)
                            {
                                throw new Exception(e2.Message + "\nשם פונקציה: GetNextDibburHamathil");
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(e.Message + "\nשם פונקציה: GetNextDibburHamathil");
                }
            }
            if (nextSentence.Length == 0)
                return returned;
            // The Hebrew maqaf joins words; turning it into a space lets the split below treat the
            // joined words separately.
            nextSentence = nextSentence.Replace('־', ' ');
            // Scans from the end so that each Remove(i, 1) leaves the indices still to be visited
            // unchanged. A space is dropped only when it is the current first or last character
            // and Dot.IsPartOfMillaNew rejects it; inner spaces are kept as separators.
            for (int i = nextSentence.Length - 1; i >= 0; i--)
            {
                if (nextSentence[i] != ' ')
                {
                    if (!Dot.IsPartOfMillaNew(nextSentence[i]) && nextSentence[i] != '[' && nextSentence[i] != ']')
                        nextSentence = nextSentence.Remove(i, 1);
                }
                else
                {
                    if ((i == nextSentence.Length - 1 || i == 0) && !Dot.IsPartOfMillaNew(nextSentence[i]))
                    { 
                        nextSentence = nextSentence.Remove(i, 1);
                    }
                }
            }
            // Cleaned text that is empty with the selection at the end of the text is reported as
            // an empty list, the end-of-document signal, rather than as a list with one empty
            // string.
            if(nextSentence.Length == 0 && TextLength == SelectionStart)
            {
                return returned;
            }
            // Doubled spaces yield extra pieces here; the loop below drops every piece whose
            // dot-free form is empty, again scanning backwards so RemoveAt keeps later indices
            // valid.
            returned = nextSentence.Split(' ').ToList();
            for (int i = returned.Count - 1; i >= 0; i--)
            {
                if (Dot.WithoutDots(returned[i]).Length == 0)
                    returned.RemoveAt(i);
            }
            // A single empty string tells callers that text was found but held no words.
            if (returned.Count == 0)
                returned.Add(string.Empty);
            return returned;
        }

        /// <summary>
        /// Cleans and splits a string in the same way as GetNextDibburHamathil, but also keeps
        /// double-quote characters. An empty input gives an empty list, with no end-of-document
        /// check.
        /// </summary>
        internal List<string> StringToList(string pStr)
        {
            List<string> returned;
            if (pStr.Length == 0)
                return new List<string>();
            for (int i = pStr.Length - 1; i >= 0; i--)
            {
                if (pStr[i] != ' ')
                {
                    if (!Dot.IsPartOfMillaNew(pStr[i]) && pStr[i] != '"' && pStr[i] != '[' && pStr[i] != ']')
                        pStr = pStr.Remove(i, 1);
                }
                else
                {
                    if ((i == pStr.Length - 1 || i == 0) && !Dot.IsPartOfMillaNew(pStr[i]))
                    {
                        pStr = pStr.Remove(i, 1);
                    }
                }
            }
            returned = pStr.Split(' ').ToList();
            for (int i = returned.Count - 1; i >= 0; i--)
            {
                if (Dot.WithoutDots(returned[i]).Length == 0)
                    returned.RemoveAt(i);
            }
            if (returned.Count == 0)
                returned.Add(string.Empty);
            return returned;
        }

        /// <summary>
        /// Returns the raw styled text with no cleaning and no retry on a rejected call.
        /// </summary>
        internal string GetNextDibburHamathilText(string pStyleName)
        {
            string nextSentence = MyWordFile.GetWordsByStyle(pStyleName);
            return nextSentence;
        }

        /// <summary>
        /// Gets the next word in the file
        /// </summary>
        /// <param name="pLocation">The location from which we want to find the next word</param>
        /// <param name="pWordBeforeTab">If true, the next "word" is the characters before '\t' last. If false, the next word is the first word.</param>
        /// <returns>If the method found a word, returns the word in WordToCheck.Word + the dots WordToCheck.CharsBeforeWord. Else, returns an empty structure.</returns>
        private SentenceCut GetNextWord(int pLocation, bool pWordBeforeTab)
        {
            // Reads at most 1000 characters from pLocation as the window in which the next word is
            // found.
            int maxCharsInWord = 1000;
            string next = CutNextWords(pLocation, maxCharsInWord);
            // An empty read or a lone apostrophe means there is no word left, and the result is an
            // empty SentenceCut; the list overload of GetWordsLocation stops its loop when Word is
            // null.
            if (next.Length == 0 || next == @"'")
                return new SentenceCut();
            SentenceCut returned;
            returned = new SentenceCut();
            if (pWordBeforeTab)
            {
                // Only the first tab in the window counts. If there is no tab, the empty
                // SentenceCut created above is returned.
                int indexOfTab = next.IndexOf('\t');
                if (indexOfTab != -1)
                {
                    string testForYiHadagesh = "";
                    // Walks back from the tab while the characters are word characters or a pasek.
                    // For "xx abc\t" with "abc" made of word characters, the tab is at index 6,
                    // the word is "abc", and CharsBeforeWord is next.Remove(3), which is "xx ".
                    for (int i = indexOfTab - 1; i >= 0; i--)
                    {
                        if (Dot.IsPartOfMillaNew(next[i]) || next[i] == Taam.Pasek)
                            testForYiHadagesh = next[i] + testForYiHadagesh;
                        else
                            break;
                    }

                    returned.Word = testForYiHadagesh;
                    returned.UnProcessedWord = testForYiHadagesh;
                    returned.CharsBeforeWord = next.Remove(indexOfTab - testForYiHadagesh.Length);
                }
            }
            else
                returned = Milla.GetFirstWord(next);


            return returned;
        }
        /// <summary>
        /// Same as the two-argument overload in first-word mode: Milla.GetFirstWord splits the
        /// 1000-character window.
        /// </summary>
        private SentenceCut GetNextWord(int pLocation)
        {
            int maxCharsInWord = 1000;
            string next = CutNextWords(pLocation, maxCharsInWord);
            if (next.Length == 0 || next == @"'")
                return new SentenceCut();

            SentenceCut returned = Milla.GetFirstWord(next);

            return returned;
        }

        public string NextWordStyle(int pGap)
        {
            return MyWordFile.NextWordStyle(pGap);
        }

        internal List<string> GetAllStyles()
        {
            return MyWordFile.GetAllStyles();
        }

        /// <summary>
        /// Checks if two strings are equal or one contains most of it's word in the other
        /// </summary>
        /// <param name="pFirst"></param>
        /// <param name="pSecond"></param>
        /// <returns></returns>
        private EqualResult IsEqualStrings(string pFirst, string pSecond)
        {
            // Before any match is found, Length is set to pFirst.Length, so an exact match reports
            // Start 0 and the full length.
            EqualResult returned = new EqualResult();
            returned.IsEqual = false;
            returned.Start = 0;
            returned.Length = pFirst.Length;

            if (pFirst == pSecond)
            {
                returned.IsEqual = true;
                return returned;
            }

            string tempFirst = pFirst;
            // Trims pFirst by one character per step, from the front on even steps and from the
            // back on odd steps, for floor(25% of its length) steps, and checks whether pSecond
            // contains what remains. An 8-character string gets 2 steps (7, then 6 characters);
            // strings shorter than 4 characters get none, so only an exact match counts for them.
            for (int i = 0; i < Math.Floor(pFirst.Length * 0.25); i++)
            {
                if (i % 2 == 0)
                    tempFirst = tempFirst.Substring(1);
                else
                    tempFirst = tempFirst.Remove(tempFirst.Length - 1);
                if (pSecond.Contains(tempFirst))
                {
                    int indexOfWord = - 1;
                    // After i steps, i/2 + i%2 characters have been cut from the back. Looking up
                    // pFirst with only those back characters removed finds where its untrimmed
                    // front begins in pSecond, and the trimmed form is the fallback.
                    if (i > 0)
                        indexOfWord = pSecond.IndexOf(pFirst.Remove(pFirst.Length - (i / 2 + i % 2)));
                    if (indexOfWord < 0)
                    {
                        indexOfWord = pSecond.IndexOf(tempFirst);
                    }
                    returned.IsEqual = true;
                    returned.Start = indexOfWord;
                    returned.Length = tempFirst.Length;
                    return returned;
                }
            }

            // Second pass: trims pSecond in the same alternating way and checks whether pFirst
            // contains it.
            tempFirst = pSecond;
            for (int i = 0; i < Math.Floor(pSecond.Length * 0.25); i++)
            {
                if (i % 2 == 0)
                    tempFirst = tempFirst.Substring(1);
                else
                    tempFirst = tempFirst.Remove(tempFirst.Length - 1);
                if (pFirst.Contains(tempFirst))
                {
                    returned.IsEqual = true;
                    // After step i, i/2 + 1 characters have been cut from the front of pSecond
                    // (i=0 gives 1, i=2 gives 2), so Start is the offset in pSecond where the
                    // match begins.
                    returned.Start = i / 2 + 1;
                    returned.Length = tempFirst.Length;

                    return returned;
                }
            }
            return returned;
        }
        /// <summary>
        /// Checks if two strings are equal or one contains most of it's word in the other
        /// </summary>
        /// <param name="pFirst"></param>
        /// <param name="pSecond"></param>
        /// <returns></returns>
        private int IsEqualStringsOld(string pFirst, string pSecond)
        {
            // Returns the match index, 0 for an exact match, or -1. Its loop bounds are not
            // floored, so a 5-character string (bound 1.25) gets 2 trimming steps here, against 1
            // step in IsEqualStrings.
            if (pFirst == pSecond)
                return 0;

            string tempFirst = pFirst;
            for (int i = 0; i < pFirst.Length * 0.25; i++)
            {
                if (i % 2 == 0)
                    tempFirst = tempFirst.Substring(1);
                else
                    tempFirst = tempFirst.Remove(tempFirst.Length - 1);
                if (pSecond.Contains(tempFirst))
                {
                    int indexOfWord = - 1;
                    if (i > 0)
                        indexOfWord = pSecond.IndexOf(pFirst.Remove(pFirst.Length - (i / 2 + i % 2)));
                    if (indexOfWord < 0)
                        indexOfWord = pSecond.IndexOf(tempFirst);
                    return indexOfWord;
                }
            }

            tempFirst = pSecond;
            for (int i = 0; i < pSecond.Length * 0.25; i++)
            {
                if (i % 2 == 0)
                    tempFirst = tempFirst.Substring(1);
                else
                    tempFirst = tempFirst.Remove(tempFirst.Length - 1);
                if (pFirst.Contains(tempFirst))
                {
                    int indexOfWord = - 1;
                    if (i > 0)
                        indexOfWord = pSecond.IndexOf(pFirst.Remove(pFirst.Length - (i / 2 + i % 2)));
                    if (indexOfWord < 0)
                        indexOfWord = pSecond.IndexOf(tempFirst);
                    return indexOfWord;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the position in the file of the word you're looking for
        /// </summary>
        /// <param name="pCurrDibburHammathil">The word you're looking for</param>
        /// <param name="pWordsGoForward">How many more words to cover in the search</param>
        /// <returns>Position in file of the word you're looking for. -1 if word not found</returns>
        internal int GetWordsLocation(string pCurrDibburHammathil, int pWordsGoForward, bool pSkipPrevDibbur)
        {
            // Compares a window of the same length as the wanted text at the current offset, then
            // one and then two characters earlier, then moves forward one character at a time. On
            // a match _locationInFile moves to the end of the matched part, and the start of the
            // match is returned.
            int currLocation = _locationInFile;
            string wordInFile = CutNextWords(currLocation, pCurrDibburHammathil.Length);
            EqualResult wordOffset = IsEqualStrings(pCurrDibburHammathil, wordInFile);
            if (wordOffset.IsEqual)
            {
                _locationInFile = currLocation + wordOffset.Start + wordOffset.Length;
                return currLocation + wordOffset.Start;
            }
            else
            {
                // The earlier windows are tried only when the offset leaves room for them.
                // Otherwise wordOffset still holds the failed first result, and control falls
                // through.
                if (currLocation > 1)
                {
                    wordInFile = CutNextWords(currLocation - 1, pCurrDibburHammathil.Length);
                    wordOffset = IsEqualStrings(pCurrDibburHammathil, wordInFile);
                }
                if (wordOffset.IsEqual)
                {
                    _locationInFile = currLocation - 1 + wordOffset.Start + wordOffset.Length;
                    return currLocation - 1 + wordOffset.Start;
                }
                else
                {
                    if (currLocation > 2)
                    {
                        wordInFile = CutNextWords(currLocation - 2, pCurrDibburHammathil.Length);
                        wordOffset = IsEqualStrings(pCurrDibburHammathil, wordInFile);
                    }
                    if (wordOffset.IsEqual)
                    {
                        _locationInFile = currLocation - 2 + wordOffset.Start + wordOffset.Length;
                        return currLocation - 2 + wordOffset.Start;
                    }
                    else
                    {
                        // pWordsGoForward is counted in characters here, measured from
                        // _locationInFile, and the window must also stay inside TextLength.
                        while (TextLength > currLocation + pCurrDibburHammathil.Length && currLocation < _locationInFile + pWordsGoForward)
                        {
                            ++currLocation;
                            wordInFile = CutNextWords(currLocation, pCurrDibburHammathil.Length);
                            wordOffset = IsEqualStrings(pCurrDibburHammathil, wordInFile);
                            if (wordOffset.IsEqual)
                            {
                                _locationInFile = currLocation + wordOffset.Start + wordOffset.Length;
                                return currLocation + wordOffset.Start;
                            }
                        }
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the position in the file of the word you're looking for.
        /// </summary>
        /// <param name="pCurrDibburHammathil">The text of the dibbur hammatil</param>
        /// <param name="pIgnoreVavYod">If true, method ignores final vav and yod in the words</param>
        /// <param name="pWordsGoForward">How many more words to cover in the search</param>
        /// <param name="pSkipPrevDibbur">If set to true, a single-word dibbur hammathil may also match a word that differs by a prefix letter, and the location in the file moves past the found words. Else, the location in the file moves to the start of the found dibbur hammathil.</param>
        /// <param name="pReturnStartOfDibbur">If set to true, return index of first dibbur hammathil. Else, method will return index of last word of the dibbur hammathil</param>
        /// <param name="pWordBeforeTab">If true, the next "word" is the characters before '\t' last. If false, the next word is the first word.</param>
        /// <returns>Position in file of the dibbur hammatil you're looking for. -1 if dibbur hammatil not found</returns>
        internal int GetWordsLocation(List<string> pCurrDibburHammathil, bool pIgnoreVavYod, int pWordsGoForward, bool pSkipPrevDibbur, bool pReturnStartOfDibbur, bool pWordBeforeTab)
        {
            // Walks the file word by word from _locationInFile, looking for the first word of the
            // list and then checking that the following words match in order. At most
            // pWordsGoForward non-empty file words are tried as a start.
            bool weAreInbl = false;
            int currLocation = _locationInFile;
            SentenceCut nextWord = GetNextWord(currLocation, pWordBeforeTab);
            int indexOfCurrSentenceStart = -1;
            string wordToCheck;
            int wordsGoForwardCopy = pWordsGoForward;
            int currWordLength = 1;

            // wordToCheck always holds a dot-free search word; it goes back to the first word
            // whenever a partial match fails.
            wordToCheck = Dot.WithoutDots(pCurrDibburHammathil[0]);
            while (nextWord.Word != null && !weAreInbl && wordsGoForwardCopy > 0)
            {
                // Absolute start of the current file word: the read offset plus the characters
                // before the word.
                indexOfCurrSentenceStart = currLocation + nextWord.CharsBeforeWord.Length;
                currWordLength = nextWord.UnProcessedWord.Length;
                if (!string.IsNullOrEmpty(nextWord.Word))
                {
                    try
                    {
                        // A file word that starts with one of the Moshe Vechalev letters also
                        // matches when that first letter is removed, provided more letters remain.
                        if (IsEqual(wordToCheck, nextWord.Word, pIgnoreVavYod) ||
                            Dot.IsMosheVechalev(nextWord.Word[0]) &&
                            nextWord.Word.Length > 1 &&
                            IsEqual(wordToCheck, nextWord.Word.Substring(1), pIgnoreVavYod))
                            weAreInbl = true;
                        if (weAreInbl)
                        {
                            currLocation += nextWord.UnProcessedWord.Length + nextWord.CharsBeforeWord.Length;
                            // For one-word input, the first match already completes the search;
                            // otherwise each further search word is compared with the next file
                            // word.
                            if (pCurrDibburHammathil.Count != 1)
                            {
                                nextWord = GetNextWord(currLocation, pWordBeforeTab);
                                for (int currDibbur = 1; currDibbur < pCurrDibburHammathil.Count; currDibbur++)
                                {
                                    if (!string.IsNullOrEmpty(nextWord.Word))
                                    {
                                        wordToCheck = Dot.WithoutDots(pCurrDibburHammathil[currDibbur]);
                                        if (IsEqual(wordToCheck, nextWord.Word, pIgnoreVavYod))
                                        {
                                            currLocation += nextWord.UnProcessedWord.Length + nextWord.CharsBeforeWord.Length;
                                            nextWord = GetNextWord(currLocation, pWordBeforeTab);
                                            continue;
                                        }
                                        else if (new string[] { "גו", "וגו", "כו", "וכו" }.Contains(wordToCheck))
                                        {
                                            // When the search word is one of these abbreviation
                                            // words, the file word in its place is consumed and
                                            // the rest of the list is not compared.
                                            currLocation += nextWord.UnProcessedWord.Length + nextWord.CharsBeforeWord.Length;
                                            break;
                                        }
                                        else if (Milla.IsEqualToMosheVechalevLetter(wordToCheck, nextWord.Word))
                                        {
                                            // Keeps the same file word and compares it with the
                                            // next search word; currLocation does not advance.
                                            continue;
                                        }
                                        else
                                        {
                                            // A mismatch cancels the partial match; the outer loop
                                            // then resumes after the first matched word, because
                                            // indexOfCurrSentenceStart and currWordLength still
                                            // describe that word.
                                            wordToCheck = Dot.WithoutDots(pCurrDibburHammathil[0]);
                                            weAreInbl = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // If the file runs out of words partway through, weAreInbl
                                        // stays true, so the words matched so far count as a
                                        // match.
                                        break;
                                    }
                                }
                            }
                        }
                        // This row is checking only the first dibbur hammathil
                        else if (pSkipPrevDibbur && pCurrDibburHammathil.Count == 1 && Milla.IsEqualToMosheVechalevLetter(wordToCheck, nextWord.Word))
                        {
                            // For one-word input with pSkipPrevDibbur set, a file word that
                            // differs by a Moshe Vechalev letter is accepted; currLocation then
                            // still points before that word.
                            weAreInbl = true;
                        }
                    }
                    catch (Exception e)
                    {
                        // Adds the file word being checked to the message, so a failure can be
                        // traced to the text that caused it.
                        e = new Exception(e.Message + "\nהמילה שגרמה לתקלה: " + nextWord.Word);
                        throw e;
                    }
                    if (weAreInbl)
                    {
                        // In tab mode the offset goes one character past currLocation; otherwise
                        // it goes to the start of the match, or, with pSkipPrevDibbur, to the end
                        // of the matched words.
                        if (pWordBeforeTab)
                            _locationInFile = currLocation + 1;
                        else
                            if (!pSkipPrevDibbur)
                            _locationInFile = indexOfCurrSentenceStart;
                        else
                            _locationInFile = currLocation;
                        if (pReturnStartOfDibbur)
                            return indexOfCurrSentenceStart;
                        return currLocation;
                    }
                    // Only non-empty file words use up the pWordsGoForward budget.
                    wordsGoForwardCopy--;
                }
                // Continues right after the word just checked; in tab mode one more character is
                // skipped.
                currLocation = indexOfCurrSentenceStart + currWordLength;
                if (pWordBeforeTab)
                    currLocation++;
                nextWord = GetNextWord(currLocation, pWordBeforeTab);
            }

            return -1;
        }

        /// <summary>
        /// Loads the word list that IsEqual checks before its letter-based rules; until this runs,
        /// dict is null and is skipped.
        /// </summary>
        public void FillDictionary(string[] pWords)
        {
            dict = new Dictionary(pWords);
        }

        /// <summary>
        /// Compares between two strings, catering for milla in the file
        /// </summary>
        /// <param name="pFirst">The string to search for</param>
        /// <param name="pSecond">String in the file to check</param>
        /// <returns></returns>
        private bool IsEqual(string pFirst, string pSecond, bool pIgnoreVavYod)
        {
            // The dictionary reports a match with a return value of 0.
            if (dict != null && dict.IsEqual(new List<string> { pFirst }, 0, pSecond, 0) == 0)
                return true;
            // Compares the first letters of the dot-free form of the file word. If both words
            // start with the same Moshe Vechalev letter, the rest of each word is compared by a
            // recursive call, which tries the dictionary and the prefix rule again; Milla.IsEqual
            // decides when that fails.
            TanachMilla tm = new TanachMilla(pSecond);
            bool returned = false;
            if (pFirst.Length > 1 && tm.NotDotted.Length > 1 && pFirst[0] == tm.NotDotted[0] && Dot.IsMosheVechalev(pFirst[0]))
            {
                returned = this.IsEqual(pFirst.Substring(1), tm.NotDotted.Substring(1), pIgnoreVavYod);
                if (returned)
                    return true;
            }
            
            return Milla.IsEqual(pFirst, pSecond, pIgnoreVavYod);
        }

        internal void PushIntoText(int pLocation, string pTextToPush)
        {
            // Uses the same retry as GetNextDibburHamathil: up to 10 retries 3 seconds apart on
            // RPC_E_CALL_REJECTED, and any other error is rethrown with the method name appended.
            try
            {
                MyWordFile.PushIntoText(pLocation, pTextToPush);
            }
            catch (Exception e)
            {
                if (e.Message.Contains("RPC_E_CALL_REJECTED"))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        System.Threading.Thread.Sleep(3000);
                        try
                        {
                            MyWordFile.PushIntoText(pLocation, pTextToPush);
                            break;
                        }
                        catch (Exception e2)
                        {
                            if (!e2.Message.Contains("RPC_E_CALL_REJECTED") || i == 9)
                            {
                                throw new Exception(e2.Message + "\nשם פונקציה: PushIntoText");
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(e.Message + "\nשם פונקציה: PushIntoText");
                }
            }
            // Adds the inserted length to _locationInFile whatever pLocation was, so the next
            // search starts that much further on.
            _locationInFile += pTextToPush.Length;
        }

        internal bool FindText(string pText)
        {
            return MyWordFile.FindText(pText);
        }

        internal bool IsKishurInText(string pWord)
        {
            return MyWordFile.IsKishurInText(pWord);
        }

        internal void ReplaceAllKishurim(string pTextToReplace)
        {
            // The pattern matches '#' followed by one or more digits, such as "#12".
            this.MyWordFile.ReplaceAll(@"\#[0-9]{1,}", pTextToReplace, true);
        }

        internal void MoveLocationByCursor()
        {
            // Moves the search offset to the Word selection start, so the next search begins at
            // the cursor.
            this._locationInFile = this.MyWordFile.SelectionStart;
        }

        internal void PaintAllKishurim()
        {
            this.MyWordFile.PaintText(@"\#[0-9]{1,}", true);
        }

        internal void PaintSelectedText()
        {
            this.MyWordFile.PaintText();
        }

        internal void PaintKishur(string pKishur)
        {
            this.MyWordFile.PaintText(pKishur, false);
        }

        internal void RemoveKishurim(int pFirstKishur, int pLastKishur)
        {
            // Puts the selection at the start of the document before the first-occurrence removals
            // below.
            MyWordFile.Select(0, 0);
            // Removes the first "#n" for every n from pFirstKishur to pLastKishur inclusive; 3 to
            // 5 removes "#3", "#4" and "#5". If the first number is larger than the last, nothing
            // is removed. ReloadText runs afterwards either way.
            for (int i = pFirstKishur; i <= pLastKishur; i++)
            {
                MyWordFile.RemoveFirstOccurance("#" + i);
            }
            MyWordFile.ReloadText();
        }

        #endregion Dibbur Hamathil

        #region New Word File

        internal void ReplaceSelection(string pText)
        {
            this.MyWordFile.ReplaceSelection(pText);
        }

        public int GetSelectionEnd()
        {
            return this.MyWordFile.SelectionEnd;
        }

        #endregion New Word File
    }

    /// <summary>
    /// The type of file that is open.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Zero is the default, so a new FileAccess reports None until a file is opened or saved.
        /// </summary>
        None = 0,
        Text,
        RichText,
        Word
    }
}
