/*
 * Links a main Word/RTF document with a commentary document by inserting matching "#n" markers
 * into both. The user picks the two files, OpenWordFiles loads them through FileAccess and fills
 * the style combo, and btnPutKishurim_Click then runs PutKishurim, paints the markers, lists
 * unmatched dibburim and enables code switching. PutKishurim reads each dibbur from the commentary
 * by the chosen style, marks it there, and searches the main file for its location. _allDibburim
 * records each dibbur's index, words and Found flag, and it is shared by the missing list, GoTo,
 * the retry dialog and the final replace. The group boxes open in order (files, style, missing,
 * switch), and InitializeForm returns the form to the first of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Media;

namespace Hamqusharot
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        #region מימוש התוכנית

        /// <summary>
        /// Only the bare file name is shown in the text box; dlgMain.FileName keeps the full path
        /// that OpenWordFiles opens.
        /// </summary>
        private void btnMain_Click(object sender, EventArgs e)
        {
            DialogResult result = dlgMain.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtMainText.Text = dlgMain.SafeFileName;
                EnableOpenButton();
            }
        }

        private void btnMefaresh_Click(object sender, EventArgs e)
        {
            DialogResult result = dlgMefaresh.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtMefareshText.Text = dlgMefaresh.SafeFileName;
                EnableOpenButton();
            }
        }

        /// <summary>
        /// Open is enabled once both dialogs hold a file name; this method only ever enables it.
        /// </summary>
        private void EnableOpenButton()
        {
            if (dlgMain.FileName != String.Empty && dlgMefaresh.FileName != String.Empty)
                btnOpenFiles.Enabled = true;
        }

        private void btnOpenFiles_Click(object sender, EventArgs e)
        {
            OpenWordFiles();
        }

        /// <summary>
        /// Opens the main file first, then the commentary, each into its own new RichTextBox
        /// through FileAccess.OpenFile. On failure the files group is re-enabled, a message chosen
        /// from the exception text is shown, and the method returns without opening the second file
        /// or loading styles.
        /// </summary>
        private void OpenWordFiles()
        {
            // Every failure path below re-enables this group, so the user can pick the files
            // again.
            gbFiles.Enabled = false;

            MainFile = new FileAccess(dlgMain.FileName);
            try
            {
                MainFile.OpenFile(new RichTextBox(), System.Text.Encoding.UTF8, true);
            }
            catch (Exception ex)
            {
                gbFiles.Enabled = true;
                // The COM error names are matched as substrings of the exception message text.
                if (ex.Message.Contains("CO_E_SERVER_EXEC_FAILURE")) {
                    MessageBox.Show("הקובץ הראשי לא נפתח כראוי. האם טיפלת בדיאלוג שקפץ?");
                    return;
                } else if (ex.Message.Contains("RPC_E_CALL_REJECTED"))
                {
                    MessageBox.Show("לקח זמן חריג לפתוח את הקובץ הראשי.");
                    return;
                }
                MessageBox.Show("הקובץ הראשי לא נפתח:\n" + ex.Message);
                return;
            }

            // The commentary is opened only after the main file has opened without error.
            MefareshFile = new FileAccess(dlgMefaresh.FileName);
            try
            {
                MefareshFile.OpenFile(new RichTextBox(), System.Text.Encoding.UTF8, true);
            }
            catch (Exception ex)
            {
                gbFiles.Enabled = true;
                if (ex.Message.Contains("CO_E_SERVER_EXEC_FAILURE"))
                {
                    MessageBox.Show("הקובץ המפרש לא נפתח כראוי. האם פתיחת הקובץ הראשי הסתיימה?");
                    return;
                }
                else if (ex.Message.Contains("RPC_E_CALL_REJECTED"))
                {
                    MessageBox.Show("לקח זמן חריג לפתוח את הקובץ המפרש.");
                    return;
                }
                MessageBox.Show("הקובץ המפרש לא נפתח:\n" + ex.Message);
                return;
            }

            //fill the dictionary from the given file
            if (File.Exists("מילון.txt"))
            {
                // The dictionary is read by relative name from the working directory. A malformed
                // line makes FillDictionary throw; that is reported, but opening still continues.
                string[] txtDict = File.ReadAllLines("מילון.txt");
                try
                {
                    MainFile.FillDictionary(txtDict);
                }
                catch
                {
                    MessageBox.Show("קובץ המילון פגום. שורה צריכה להראות כך:\nראשונה=שניה", "שגיאה בקובץ המילון", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                }
            }

            DialogResult dr = DialogResult.Ignore;
            bool bFoundKishur = false;
            if (bFoundKishur)
            {
                dr = MessageBox.Show("ישנן סולמיות בקובץ. האם ברצונך להמשיך מהקישור האחרון?", "ישנן סולמיות בקובץ", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                if (dr == DialogResult.No)
                    InitializeForm();
                else if (dr == DialogResult.Yes)
                {
                    List<string> allStyles = MefareshFile.GetAllStyles();
                    cbAllStyles.Items.AddRange(allStyles.ToArray());
                    cbAllStyles.Text = MefareshFile.NextWordStyle(MefareshFile.SelectionStart + 2);
                    ReconstructKishurim();
                    gbStyle.Enabled = true;
                }
            }
            else
            {
                // A fresh run numbers from 1 at the top of the commentary. gbStyle is enabled
                // here, but btnPutKishurim stays disabled until a style is selected.
                _beginFromBeginning = true;
                List<string> allStyles = MefareshFile.GetAllStyles();
                cbAllStyles.Items.AddRange(allStyles.ToArray());
                gbStyle.Enabled = true;
                this.Focus();
            }
        }

        /// <summary>
        /// Rebuilds _allDibburim from markers already present. It walks the commentary dibburim in
        /// order while "#n" for the current n exists in the commentary, and marks each one Found if
        /// "#n" also appears in the main file. It then places the main cursor just past the last
        /// found marker, so a later PutKishurim resumes from there.
        /// </summary>
        private void ReconstructKishurim()
        {
            lblBarashi.Visible = true;
            lblBamefaresh.Visible = true;
            lblInMain.Visible = true;
            lblInMefaresh.Visible = true;

            _beginFromBeginning = false;
            _allDibburim = new List<Dibbur>();
            Dibbur currDibbur = new Dibbur();
            currDibbur.Index = 1;
            int iFoundIndex = 0;
            MefareshFile.WDSelectWithoutScroll(0, 0);
            currDibbur.Words = MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
            bool bFoundKishur = MefareshFile.IsKishurInText("#" + currDibbur.Index.ToString());
            // Stops at the first index whose marker is missing from the commentary, or when no
            // more dibbur words are returned.
            while(bFoundKishur && currDibbur.Words.Count > 0)
            {
                // A dibbur made of a single empty word is skipped and does not take an index.
                if (currDibbur.Words[0] != String.Empty || currDibbur.Words.Count > 1)
                {
                    lblInMefaresh.Text = currDibbur.Index.ToString();
                    bool kishurInMain = MainFile.IsKishurInText("#" + currDibbur.Index.ToString());
                    if (!kishurInMain)
                        currDibbur.Found = false;
                    else
                    {
                        currDibbur.Found = true;
                        iFoundIndex++;
                        lblInMain.Text = iFoundIndex.ToString();
                    }
                    _allDibburim.Add(currDibbur);
                    currDibbur.Index++;
                }
                bFoundKishur = MefareshFile.IsKishurInText("#" + currDibbur.Index.ToString());
                currDibbur.Words = MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
            }

            // Last throws if no dibbur was found in the main file.
            Dibbur lastFoundDibbur = _allDibburim.Last(t => t.Found);
            MainFile.FindText("#" + lastFoundDibbur.Index.ToString());
            int iSkipPrevDibburLen = 0;
            if (_options.cbSkipPrevDibbur.Checked)
                iSkipPrevDibburLen = string.Join(" ", lastFoundDibbur.Words.ToArray()).Length;
            // Moves past the marker itself: for "#12" the offset is 2 + 1 = 3, the marker's
            // length. With skip-previous on, it also moves past the previous dibbur's words joined
            // with spaces.
            MainFile.WDSetSelectionStart(MainFile.SelectionStart + lastFoundDibbur.Index.ToString().Length + 1 + iSkipPrevDibburLen);
            MainFile.MoveLocationByCursor();
        }

        /// <summary>
        /// Runs the whole linking pass. The style group stays disabled afterwards. On success the
        /// missing and switch groups open; on an error the form is reset.
        /// </summary>
        private void btnPutKishurim_Click(object sender, EventArgs e)
        {
            gbStyle.Enabled = false;
            try
            {
                PutKishurim();
                PaintKishurim();
                gbMissing.Enabled = true;
                FillMissingKishurim();
                gbSwitch.Enabled = true;
            }
            catch (Exception ex)
            {
                // A message ending in "משתמש" is the signal GetLastGoodKishur throws after it has
                // already reset the form, so the handler returns silently. PutKishurim's wrapper
                // only prefixes the message, so this ending survives.
                if (ex.Message.EndsWith("משתמש"))
                    return;

                string message;
                // Errors raised by Word interop get a generic message. The Source value is carried
                // through PutKishurim's wrapper so that this test still matches.
                if (ex.Source == "Microsoft.Office.Interop.Word")
                    message = "קובץ הוורד אינו זמין.";
                else
                {
                    message = ex.Message;
                    if (ex.InnerException != null)
                        message += "\n" + ex.InnerException?.ToString();
                }
                MessageBox.Show("ארעה שגיאה בעת שתילת הקישורים:\n" + message, "שגיאה", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                InitializeForm();
            }
        }

        /// <summary>
        /// Resets each document's selection to its start before painting that document's markers,
        /// the main file first.
        /// </summary>
        private void PaintKishurim()
        {
            MainFile.WDSelectWithoutScroll(0, 0);
            MainFile.PaintAllKishurim();
            MefareshFile.WDSelectWithoutScroll(0, 0);
            MefareshFile.PaintAllKishurim();
        }

        /// <summary>
        /// Lists each unmatched dibbur as "index. words". GoTo and the ItemCheck handler parse the
        /// number back from the text before the first '.'.
        /// </summary>
        private void FillMissingKishurim()
        {
            foreach(Dibbur currDib in _allDibburim)
            {
                if (!currDib.Found)
                    clbMissingKishurim.Items.Add(currDib.Index + ". " + Milla.ListToString(currDib.Words, " "));
            }
        }

        /// <summary>
        /// The main pass. For each dibbur read from the commentary (as words, or as text in "אות"
        /// mode), it inserts "#n" at the commentary selection. It then searches the main file with
        /// a window of wordsForwards plus the previous dibbur's word count, and inserts "#n" there
        /// on a hit. An index already in _allDibburim, as after GetLastGoodKishur moves back,
        /// reuses the stored words and gets no new commentary marker. The loop ends when the
        /// commentary yields an empty word list.
        /// </summary>
        private void PutKishurim()
        {
            // The number of consecutive misses after which the user is asked what to do.
            // Convert.ToInt32 throws on non-numeric option text, and btnPutKishurim_Click reports
            // that.
            int UNFOUND_KISHURIM_TO_STOP = Convert.ToInt32(_options.txtStopAfter.Text);

            Dibbur currDibbur = new Dibbur();
            int iFoundIndex, iUnfoundIndexCounter;
            string oneDibbrutText = string.Empty;
            
            //fill first Dibbur
            if (_beginFromBeginning)
            {
                // A fresh start zeroes the counters and labels and reads the commentary from its
                // top.
                lblBarashi.Visible = true;
                lblBamefaresh.Visible = true;
                lblInMain.Visible = true;
                lblInMefaresh.Visible = true;
                _allDibburim = new List<Dibbur>();
                currDibbur.Index = 1;
                iFoundIndex = 0;
                lblInMain.Text = "0";
                lblInMefaresh.Text = "0";
                iUnfoundIndexCounter = 0;
                MefareshFile.WDSelectWithoutScroll(0, 0);

                if (_options.cbWordLetterRun.Text == "אות")
                {
                    oneDibbrutText = MefareshFile.GetNextDibburHamathilText(cbAllStyles.Text);
                    currDibbur.Words = MefareshFile.StringToList(oneDibbrutText);
                }
                else
                    currDibbur.Words = MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
            }
            else
            {
                // A resume continues after the last found dibbur: if #7 was the last found, the
                // next index is 8, even when later entries exist but were not found.
                currDibbur.Index = _allDibburim.Last(t => t.Found).Index + 1;
                iFoundIndex = Convert.ToInt32(lblInMain.Text);
                iUnfoundIndexCounter = 0;

                MefareshFile.WDSelectWithoutScroll(0, 0);
                // Places the commentary just past its last inserted marker, whose number
                // lblInMefaresh holds.
                MefareshFile.FindText("#" + lblInMefaresh.Text);
                MefareshFile.WDSetSelectionStart(MefareshFile.SelectionStart + lblInMefaresh.Text.Length + 1);
                MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);       //just to set the seledtion start
                // Index equals Count + 1 only when nothing was recorded after the last found
                // dibbur. Otherwise the words come from the list, and the commentary cursor is
                // advanced past one more dibbur.
                bool bInNewDibburim = currDibbur.Index == _allDibburim.Count + 1;
                if (bInNewDibburim)
                {
                    if (_options.cbWordLetterRun.Text == "אות")
                    {
                        oneDibbrutText = MefareshFile.GetNextDibburHamathilText(cbAllStyles.Text);
                        currDibbur.Words = MefareshFile.StringToList(oneDibbrutText);
                    }
                    else
                        currDibbur.Words = MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
                }
                else
                {
                    MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);       //just to set the seledtion start
                    currDibbur.Words = _allDibburim[currDibbur.Index - 1].Words;
                    if (_options.cbWordLetterRun.Text == "אות")
                        oneDibbrutText = string.Join(" ", currDibbur.Words.ToArray());
                }
            }

            int wordsForwards = Convert.ToInt32(_options.txtWordsForwards.Text);
            // Tells GetLastGoodKishur whether the main file got markers since it was last painted;
            // a hit sets it to false.
            bool bIsAllMainFilePainted = true;
            while (currDibbur.Words.Count > 0)
            {
                try
                {
                    // Uses the same empty-dibbur skip as ReconstructKishurim: no marker is
                    // inserted and no index is used.
                    if (currDibbur.Words[0] != String.Empty || currDibbur.Words.Count > 1)
                    {
                        string mezahe = "#" + currDibbur.Index.ToString();
                        int iPrevDibbrutLen = 0;
                        // iPrevDibbrutLen widens the search window by the previous dibbur's word
                        // count, and it is zero when skip-previous is on and that dibbur was
                        // found. The slot Index - 2 is the previous dibbur: dibbur 5 reads list
                        // slot 3, which holds dibbur 4.
                        if (_allDibburim.Count > 0)
                        {
                            if (_options.cbSkipPrevDibbur.Checked && _allDibburim[currDibbur.Index - 2].Found)
                            {
                                iPrevDibbrutLen = 0;
                            }
                            else
                            {
                                if (_allDibburim.Count < currDibbur.Index)
                                {
                                    // A new dibbur on a resumed run gets no widening.
                                    if (_beginFromBeginning)
                                        iPrevDibbrutLen = _allDibburim.Last().Words.Count;
                                }
                                else
                                    iPrevDibbrutLen = _allDibburim[currDibbur.Index - 2].Words.Count;
                            }
                        }

                        // Only new dibburim get a commentary marker, since reused ones already
                        // have theirs. The selection moves past the inserted text so the next read
                        // starts after it.
                        if (_allDibburim.Count < currDibbur.Index)
                        {
                            int lSelectionStart = MefareshFile.SelectionStart;
                            MefareshFile.PushIntoText(lSelectionStart, mezahe);
                            MefareshFile.WDSetSelectionStart(lSelectionStart + mezahe.Length);
                            lblInMefaresh.Text = currDibbur.Index.ToString();
                        }

                        int lFoundIndex;
                        // "אות" mode searches with the joined text. Word mode passes the word list
                        // together with the vav/yod, start-of-dibbur and before-tab options.
                        if (_options.cbWordLetterRun.Text == "אות")
                            lFoundIndex = MainFile.GetWordsLocation(oneDibbrutText, wordsForwards + iPrevDibbrutLen, _options.cbSkipPrevDibbur.Checked);
                        else
                            lFoundIndex = MainFile.GetWordsLocation(currDibbur.Words, _options.cbIgnoreVavYod.Checked, wordsForwards + iPrevDibbrutLen, _options.cbSkipPrevDibbur.Checked, _options.rbPutInStartOfDibbur.Checked, _options.cbWordBeforeTab.Checked);

                        // -1 means not found. A hit inserts the marker, resets the miss streak and
                        // marks the main file as needing a repaint.
                        if (lFoundIndex != -1)
                        {
                            MainFile.PushIntoText(lFoundIndex, mezahe);
                            currDibbur.Found = true;
                            iFoundIndex++;
                            lblInMain.Text = iFoundIndex.ToString();
                            iUnfoundIndexCounter = 0;
                            bIsAllMainFilePainted = false;
                        }
                        else
                        {
                            currDibbur.Found = false;
                            iUnfoundIndexCounter++;
                        }

                        // New dibburim are appended. An existing slot is overwritten only on a
                        // hit, so an entry found earlier is never set back to not found.
                        if (_allDibburim.Count < currDibbur.Index) _allDibburim.Add(currDibbur);
                        else if (currDibbur.Found)
                        {
                            _allDibburim[currDibbur.Index - 1] = currDibbur;
                        }
                        // After N consecutive misses the user decides what happens, and the
                        // returned index is treated as the last one handled. With N = 3 at dibbur
                        // 10, Ignore returns 10 and the run goes on at 11. Retry with "7" returns
                        // 7, so dibbur 8 is searched again using its stored words.
                        if (iUnfoundIndexCounter == UNFOUND_KISHURIM_TO_STOP)
                        {
                            currDibbur.Index = GetLastGoodKishur(bIsAllMainFilePainted, UNFOUND_KISHURIM_TO_STOP, currDibbur.Index);
                            iUnfoundIndexCounter = 0;
                        }
                        currDibbur.Index++;
                    }
                    // If the commentary selection ends right after a paragraph mark, its start
                    // moves to that end, so the next read begins at the following paragraph.
                    int posEnd = MefareshFile.GetSelectionEnd();
                    if (MefareshFile.WDCharInPosition(posEnd - 1) == '\r')
                        MefareshFile.WDSetSelectionStart(posEnd);
                    // The next words are read from the commentary for a new index, or taken from
                    // the list for an index already recorded.
                    if (_allDibburim.Count < currDibbur.Index)
                    {
                        if (_options.cbWordLetterRun.Text == "אות")
                        {
                            oneDibbrutText = MefareshFile.GetNextDibburHamathilText(cbAllStyles.Text);
                            currDibbur.Words = MefareshFile.StringToList(oneDibbrutText);
                        }
                        else
                            currDibbur.Words = MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
                    }
                    else
                    {
                        currDibbur.Words = _allDibburim[currDibbur.Index - 1].Words;
                        if (_options.cbWordLetterRun.Text == "אות")
                            oneDibbrutText = string.Join(" ", currDibbur.Words.ToArray());
                    }
                }
                catch(Exception ex)
                {
                    // Adds context to the message but keeps its ending and Source, which
                    // btnPutKishurim_Click inspects.
                    throw new Exception("מעבר על דיבורים: " + ex.Message, ex) { Source = ex.Source };
                }
            }
        }

        /// <summary>
        /// Handles a run of misses: it beeps, paints the markers in both files, searches the main
        /// file for the marker before the streak, and asks Abort, Retry or Ignore. Abort resets the
        /// form and throws the "משתמש" exception. Retry takes indexes whose markers the user
        /// inserted by hand. Ignore puts the commentary back after its last marker and returns the
        /// current index unchanged.
        /// </summary>
        int GetLastGoodKishur(bool bIsAllMainFilePainted, int UNFOUND_KISHURIM_TO_STOP, int pCurrDibburIndex)
        {
            SystemSounds.Beep.Play();
            if (!bIsAllMainFilePainted)
            {
                MainFile.PaintAllKishurim();
                bIsAllMainFilePainted = true;
            }
            MefareshFile.WDSelectWithoutScroll(0, 0);
            MefareshFile.PaintAllKishurim();
            // At dibbur 10 with a limit of 3, this searches for "#7".
            MainFile.FindText("#" + (pCurrDibburIndex - UNFOUND_KISHURIM_TO_STOP));
            DialogResult res = MessageBox.Show(UNFOUND_KISHURIM_TO_STOP + " קישורים לא נמצאו ברציפות. אם ברצונך לחפש אותם ממיקום\nאחר בקובץ הטקסט הראשי, הכנס ידנית קישור במקום הנכון בטקסט הראשי, ולחץ 'נסה שנית'.\nאם ברצונך להמשיך בריצה מאותו מקום, לחץ 'התעלם'.",
                UNFOUND_KISHURIM_TO_STOP + " קישורים לא נמצאו",
                MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            if (res == DialogResult.Abort)
            {
                InitializeForm();
                throw new Exception("משתמש");
            }
            else if (res == DialogResult.Retry)
            {
                TryAgainForm tryAgainForm = new TryAgainForm();
                res = tryAgainForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // The dialog text is a comma-separated list of indexes, such as "7,9", and
                    // Convert.ToInt32 throws on anything else. Each listed dibbur is marked found,
                    // and the last listed value becomes the point the run resumes from.
                    string[] arrStartFrom = tryAgainForm.txtStartFrom.Text.Split(new char[] { ',' });
                    List<int> arrStartFromInts = new List<int>();
                    foreach (string startFrom in arrStartFrom)
                        arrStartFromInts.Add(Convert.ToInt32(startFrom));

                    foreach(int startFrom in arrStartFromInts)
                    {
                        Dibbur currDib = _allDibburim[startFrom - 1];
                        currDib.Found = true;
                        _allDibburim[startFrom - 1] = currDib;
                    }

                    
                    int lastFound = arrStartFromInts.Last();
                    // Calls RemoveKishurim on the main file for the range from the one after the
                    // last listed index up to Count minus the limit, then places the main cursor
                    // at the last listed marker.
                    MainFile.RemoveKishurim(lastFound + 1, _allDibburim.Count - UNFOUND_KISHURIM_TO_STOP);
                    MainFile.WDSelectWithoutScroll(0, 0);
                    MainFile.FindText("#" + lastFound);
                    MainFile.MoveLocationByCursor();

                    // Puts the commentary cursor just after its last inserted marker and past that
                    // dibbur, the same position PutKishurim's resume path sets.
                    MefareshFile.WDSelectWithoutScroll(0, 0);
                    MefareshFile.FindText("#" + lblInMefaresh.Text);
                    MefareshFile.WDSetSelectionStart(MefareshFile.SelectionStart + lblInMefaresh.Text.Length + 1);
                    MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
                    return lastFound;
                }
                // Cancelling the second dialog ends the run the same way as Abort.
                InitializeForm();
                throw new Exception("משתמש");
            }
            MefareshFile.WDSelectWithoutScroll(0, 0);
            MefareshFile.FindText("#" + lblInMefaresh.Text);
            MefareshFile.WDSetSelectionStart(MefareshFile.SelectionStart + lblInMefaresh.Text.Length + 1);
            MefareshFile.GetNextDibburHamathil(cbAllStyles.Text);
            return pCurrDibburIndex;
        }

        /// <summary>
        /// Putting links becomes possible once a non-empty style is chosen.
        /// </summary>
        private void cbAllStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbAllStyles.Text != String.Empty)
                btnPutKishurim.Enabled = true;
        }

        /// <summary>
        /// Jumps to a missing dibbur: it selects that dibbur's marker in the commentary, then walks
        /// back to the nearest earlier found dibbur and selects its marker in the main file. The
        /// loop stops at 1, so "#1" is searched even if dibbur 1 was not found.
        /// </summary>
        private void GoTo()
        {
            string item = clbMissingKishurim.SelectedItem.ToString();
            int indexInMefaresh = Convert.ToInt32(item.Substring(0, item.IndexOf('.')));
            MefareshFile.WDSelectWithoutScroll(0, 0);
            MefareshFile.FindText("#" + indexInMefaresh);
            while (indexInMefaresh > 1 && !_allDibburim[indexInMefaresh - 1].Found)
            {
                indexInMefaresh--;
            }
            if (indexInMefaresh > 0)
            {
                MainFile.WDSelectWithoutScroll(0, 0);
                bool foundIt = MainFile.FindText("#" + indexInMefaresh);
            }
        }
        /// <summary>
        /// Replaces the markers with the code in txtCodeToSwitch. If some dibburim are still
        /// unfound, the user may give a separate code for them, which ReplaceUncheckedIndexes
        /// applies to their commentary markers first. Declining either prompt leaves both documents
        /// unchanged. The form is reset afterwards.
        /// </summary>
        private void btnSwitchCode_Click(object sender, EventArgs e)
        {
            int itemsNotChecked = _allDibburim.Count(t => !t.Found);
            if (itemsNotChecked > 0)
            {
                DialogResult res = MessageBox.Show(
                    "ישנן " + itemsNotChecked + " תיבות שאינן מסומנות.\nהאם ברצונך לבצע החלפה חלקית?",
                "לא כל הדיבורים נמצאו", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                if (res == DialogResult.Yes)
                {
                    TryAgainForm tryAgainForm = new TryAgainForm("קוד שונה", "הזן קוד לקישורים החסרים:");
                    res = tryAgainForm.ShowDialog();
                    if (res != DialogResult.OK)
                        return;
                    ReplaceUncheckedIndexes(tryAgainForm.txtStartFrom.Text);
                }
                else
                    return;
            }

            SwitchIndexesWithCode();
            InitializeForm();
        }

        /// <summary>
        /// The commentary selection is reset once, then each unfound dibbur's marker is found and
        /// replaced in list order.
        /// </summary>
        private void ReplaceUncheckedIndexes(string pNewCode)
        {
            MefareshFile.WDSelectWithoutScroll(0, 0);
            foreach (Dibbur dib in _allDibburim)
            {
                if (!dib.Found)
                {
                    MefareshFile.FindText("#" + dib.Index);
                    MefareshFile.ReplaceSelection(pNewCode);
                }
            }
        }

        /// <summary>
        /// Returns the form to the file-picking stage. _allDibburim and the FileAccess objects are
        /// kept; the next open and run assign them again.
        /// </summary>
        private void InitializeForm()
        {
            gbFiles.Enabled = true;
            gbMissing.Enabled = false;
            gbStyle.Enabled = false;
            gbSwitch.Enabled = false;
            txtMainText.Text = String.Empty;
            txtMefareshText.Text = String.Empty;
            clbMissingKishurim.Items.Clear();
            cbAllStyles.Items.Clear();
            lblBarashi.Visible = false;
            lblBamefaresh.Visible = false;
            lblInMain.Visible = false;
            lblInMefaresh.Visible = false;
        }

        /// <summary>
        /// Both documents get all their markers replaced by the same code, each starting from its
        /// top.
        /// </summary>
        private void SwitchIndexesWithCode()
        {
            MainFile.WDSelectWithoutScroll(0, 0);
            MainFile.ReplaceAllKishurim(txtCodeToSwitch.Text);
            MefareshFile.WDSelectWithoutScroll(0, 0);
            MefareshFile.ReplaceAllKishurim(txtCodeToSwitch.Text);
        }
        #endregion

        #region הגדרות טקסט עברי
        /// <summary>
        /// Selecting a missing item moves both documents to it through GoTo.
        /// </summary>
        private void clbMissingKishurim_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clbMissingKishurim.SelectedItem != null)
                GoTo();
        }

        /// <summary>
        /// Stretches the missing-list group down to the switch group with a 6-pixel gap, and keeps
        /// the list 25 pixels shorter than its group.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            gbMissing.Height = gbSwitch.Location.Y - gbMissing.Location.Y - 6;
            clbMissingKishurim.Height = gbMissing.Height - 25;
        }

        #endregion

        /// <summary>
        /// Closes the form at load when InsertPassword.CheckInstall returns false.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            InsertPassword password = new InsertPassword();
            bool b = password.CheckInstall();
            if (!b)
            {
                this.Close();
            }
        }

        /// <summary>
        /// A checked missing item cannot be unchecked. Checking one inserts its marker at the
        /// current main-file selection start, paints it and marks that dibbur found, so the main
        /// cursor should first be placed where the marker belongs.
        /// </summary>
        private void clbMissingKishurim_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
                e.NewValue = CheckState.Checked;
            else if (e.NewValue == CheckState.Checked)
            {
                string item = clbMissingKishurim.Items[e.Index].ToString();
                int indexInMefaresh = Convert.ToInt32(item.Substring(0, item.IndexOf('.')));
                MainFile.PushIntoText(MainFile.SelectionStart, "#" + indexInMefaresh);
                MainFile.PaintKishur("#" + indexInMefaresh);
                Dibbur currDib = _allDibburim[indexInMefaresh - 1];
                currDib.Found = true;
                _allDibburim[indexInMefaresh - 1] = currDib;
            }
        }

        /// <summary>
        /// Shows the shared options window without blocking; PutKishurim and ReconstructKishurim
        /// read its controls directly.
        /// </summary>
        private void אפשרויותToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _options.Show();
        }
    }
}
