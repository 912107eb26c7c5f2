/*
 * Drives Form1 through reflection, reading private fields and calling private handlers by name
 * with a null sender, so renaming any of them breaks these tests at run time. A typical test
 * writes temporary .docx files with Docx, puts their paths in the two open dialogs, calls
 * EnableOpenButton and the open handler, picks the style and then calls the planting handler.
 * Results are checked by saving a FileAccess over its own file and reading it with Docx.Read.
 * xUnit makes a new instance, and so a new Form1, for each test. Parallel runs are off because
 * tests share Application.OpenForms and the current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hamqusharot.Tests
{
    /// <summary>
    /// The jobs, run through Form1's handlers behind the install check (Load is not raised).
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// In Mefaresh the first paragraph has no style and the three braced dibburim are numbered
        /// from 1. The second, "ואין כמוהו", appears nowhere in Main, so it is the one expected to
        /// stay missing.
        /// </summary>
        private static readonly string[] Main = { "בְּרֵאשִׁית בָּרָא אֱלֹהִים אֵת הַשָּׁמַיִם וְאֵת הָאָרֶץ׃", "וְהָאָרֶץ הָיְתָה תֹהוּ וָבֹהוּ׃" };
        private static readonly string[] Mefaresh = { "פירוש", "{בראשית ברא} - פירוש ראשון.", "{ואין כמוהו} - לא נמצא.", "{והארץ היתה} - פירוש שלישי." };
        private readonly Form1 _form = new Form1();
        private string _main;
        private string _mefaresh;

        private OptionsForm Options
        {
            get
            {
                return Field<OptionsForm>("_options");
            }
        }

        private string[] Missing
        {
            get
            {
                return Field<CheckedListBox>("clbMissingKishurim").Items.Cast<string>().ToArray();
            }
        }

        [Fact]
        public void OpeningTheChosenFilesListsTheCommentarysQuickStyles()
        {
            // With only the main file chosen the open button must stay disabled; Open then sets
            // both names.
            Field<OpenFileDialog>("dlgMain").FileName = Docx.Write(Main);
            Call("EnableOpenButton");
            Assert.False(Field<Button>("btnOpenFiles").Enabled);
            Open(Main, Mefaresh);
            // The three expected names are exactly the styles that Docx.Write marks with
            // w:qFormat, in the order they are declared. Default Paragraph Font lacks that mark
            // and is not expected.
            Assert.Equal(new[] { "Normal", Docx.DibburParagraphStyle, Docx.DibburStyle }, Field<ComboBox>("cbAllStyles").Items.Cast<string>());
            Assert.False(Field<GroupBox>("gbFiles").Enabled);
            Assert.True(Field<Button>("btnPutKishurim").Enabled);
        }

        [Fact]
        public void AFileThatDoesNotOpenIsToldAndTheFilesCanBeChosenAgain()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            // A path that does not exist must show one modal message, counted by Answering, and
            // must leave the file choice enabled for another try.
            Assert.Equal(1, Answering(() => Open(new string[0], Mefaresh, pMainPath: missing)));
            Assert.True(Field<GroupBox>("gbFiles").Enabled);
            Assert.False(Field<GroupBox>("gbStyle").Enabled);
            Assert.Equal(1, Answering(() => Open(Main, new string[0], pMefareshPath: missing)));
            Assert.True(Field<GroupBox>("gbFiles").Enabled);
            Assert.Empty(Field<ComboBox>("cbAllStyles").Items);
        }

        [Fact]
        public void PlantingLinksMarksEachDibburAndWhereItStandsInTheMainText()
        {
            Plant(Main, Mefaresh);
            // Dibbur 1 is found at the start of the first verse and dibbur 3 at the start of the
            // second, while dibbur 2 is missing. So the main text goes from #1 straight to #3, and
            // the commentary numbers every dibbur, found or not.
            Assert.Equal(new[] { "<#1>" + Main[0], "<#3>" + Main[1] }, Saved("MainFile"));
            Assert.Equal(new[] { "פירוש", "<#1>{בראשית ברא} - פירוש ראשון.", "<#2>{ואין כמוהו} - לא נמצא.", "<#3>{והארץ היתה} - פירוש שלישי." }, Saved("MefareshFile"));
            Assert.Equal(new[] { "2. ואין כמוהו" }, Missing);
            Assert.Equal("2", Field<Label>("lblInMain").Text);
            Assert.Equal("3", Field<Label>("lblInMefaresh").Text);
        }

        [Fact]
        public void PlantingLinksGoesOnPastADibburThatEndsItsParagraph()
        {
            // With the paragraph style, a dibbur is its whole '=' paragraph and the paragraph
            // after it is not taken in. Only two dibburim exist, so the numbers run #1 and #2.
            Plant(Main, new[] { "פירוש", "=בראשית ברא", "פירוש ראשון.", "=והארץ היתה", "פירוש שני." }, Docx.DibburParagraphStyle);
            Assert.Equal(new[] { "<#1>" + Main[0], "<#2>" + Main[1] }, Saved("MainFile"));
            Assert.Equal(new[] { "פירוש", "=<#1>בראשית ברא", "פירוש ראשון.", "=<#2>והארץ היתה", "פירוש שני." }, Saved("MefareshFile"));
        }

        [Fact]
        public void PlantingLinksLetterByLetterFindsPartsOfWords()
        {
            // Index 1 of cbWordLetterRun matches letter by letter. So "בראשית ב" matches the start
            // of "ברא", and "היתה" is found after "והארץ " in the middle of the line.
            Options.cbWordLetterRun.SelectedIndex = 1;
            Plant(new[] { "בראשית ברא אלהים", "והארץ היתה תהו" }, new[] { "פירוש", "{בראשית ב}", "{היתה}" });
            Assert.Equal(new[] { "<#1>בראשית ברא אלהים", "והארץ <#2>היתה תהו" }, Saved("MainFile"));
            Assert.Empty(Missing);
        }

        [Fact]
        public void CheckingAMissingLinkPutsItAtTheMainTextsCursor()
        {
            Plant(Main, Mefaresh);
            CheckedListBox missing = Field<CheckedListBox>("clbMissingKishurim");
            // Selecting the missing item selects its #2 marker in the commentary, and the test
            // then moves the main text's cursor before "אֵת". Ordinal IndexOf compares the pointed
            // text code unit by code unit instead of by culture rules.
            missing.SelectedIndex = 0;
            FileAccess main = Field<FileAccess>("MainFile");
            Assert.Equal(2, main.GetSelectionEnd());
            Assert.Equal(((string)Field<FileAccess>("MefareshFile").AllText()).IndexOf("#2"), Field<FileAccess>("MefareshFile").SelectionStart);
            int cursor = ((string)main.AllText()).IndexOf("אֵת", StringComparison.Ordinal);
            main.WDSelect(cursor, cursor);
            // Checking plants <#2> at the cursor and marks dibbur 2 found. Unchecking right after
            // is expected to leave the item checked.
            missing.SetItemChecked(0, true);
            missing.SetItemChecked(0, false);
            Assert.True(missing.GetItemChecked(0));
            Assert.True(Field<System.Collections.Generic.List<Dibbur>>("_allDibburim")[1].Found);
            Assert.Equal("<#1>" + Main[0].Insert(Main[0].IndexOf("אֵת", StringComparison.Ordinal), "<#2>"), Saved("MainFile")[0]);
        }

        [Fact]
        public void ReplacingWithACodeTurnsEveryLinkIntoIt()
        {
            Plant(Main, new[] { "פירוש", "{בראשית ברא} - פירוש.", "{והארץ היתה} - פירוש." });
            Field<TextBox>("txtCodeToSwitch").Text = "@05";
            Click("btnSwitchCode_Click");
            Assert.Equal(new[] { "<@05>" + Main[0], "<@05>" + Main[1] }, Saved("MainFile"));
            Assert.Equal(new[] { "פירוש", "<@05>{בראשית ברא} - פירוש.", "<@05>{והארץ היתה} - פירוש." }, Saved("MefareshFile"));
            Assert.True(Field<GroupBox>("gbFiles").Enabled);
        }

        [Fact]
        public void MissingLinksGetTheirOwnCodeBeforeTheRest()
        {
            Plant(Main, Mefaresh);
            // The unchecked missing dibbur gets @02 first. SwitchIndexesWithCode then turns the
            // remaining links into @01, a code this test never types.
            Call("ReplaceUncheckedIndexes", "@02");
            Call("SwitchIndexesWithCode");
            Assert.Equal(new[] { "פירוש", "<@01>{בראשית ברא} - פירוש ראשון.", "<@02>{ואין כמוהו} - לא נמצא.", "<@01>{והארץ היתה} - פירוש שלישי." }, Saved("MefareshFile"));
        }

        [Fact]
        public void SavingUnderANewWordNameWritesTheDocumentThere()
        {
            Plant(Main, Mefaresh);
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            // SaveNew writes only the new path; the original main file still holds the unmarked
            // text because Saved is not called before it.
            SaveNew(Field<FileAccess>("MainFile"), new RichTextBox(), copy);
            Assert.Equal(new[] { "<#1>" + Main[0], "<#3>" + Main[1] }, Docx.Read(copy));
            Assert.Equal(Main, Docx.Read(_main));
            string text = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(text, Main[1]);
            FileAccess textFile = new FileAccess(text);
            RichTextBox rich = new RichTextBox();
            textFile.OpenFile(rich, Encoding.UTF8, true);
            SaveNew(textFile, rich, copy = Path.ChangeExtension(text, ".docx"));
            Assert.Equal(new[] { Main[1] }, Docx.Read(copy));
        }

        [Fact]
        public void TheOptionsOpenAgainAfterClosingAndReachThePlanting()
        {
            // The options window must show again after being closed. A limit of one word forwards
            // then leaves dibbur 3 missing too, which shows that the option reaches the planting.
            Click("אפשרויותToolStripMenuItem_Click");
            Options.Close();
            Assert.False(Options.Visible);
            Click("אפשרויותToolStripMenuItem_Click");
            Assert.True(Options.Visible);
            Options.txtWordsForwards.Text = "1";
            Plant(Main, Mefaresh);
            Assert.Equal(new[] { "2. ואין כמוהו", "3. והארץ היתה" }, Missing);
        }

        [Fact]
        public void ADictionaryPairMatchesAnotherWordOfTheMainText()
        {
            // The planting is expected to read "מילון.txt" from the current directory, where the
            // pair "ברא=יצר" lets "ברא" match "יצר". The directory is process-wide, so it is
            // restored in finally even when planting throws.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(folder, "מילון.txt"), "ברא=יצר");
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                Plant(new[] { "בראשית יצר אלהים" }, new[] { "פירוש", "{בראשית ברא}" });
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
            Assert.Equal(new[] { "<#1>בראשית יצר אלהים" }, Saved("MainFile"));
        }

        [Fact]
        public void ResizingStretchesTheMissingLinksList()
        {
            GroupBox missing = Field<GroupBox>("gbMissing");
            int height = missing.Height;
            // Growing the form by 100 pixels must grow gbMissing by more than 90 and keep its
            // bottom 6 pixels above gbSwitch.
            _form.Height += 100;
            Assert.True(missing.Height > height + 90);
            Assert.Equal(Field<GroupBox>("gbSwitch").Top - missing.Top - 6, missing.Height);
        }

        private void Open(string[] pMain, string[] pMefaresh, string pStyle = Docx.DibburStyle, string pMainPath = null, string pMefareshPath = null)
        {
            Field<OpenFileDialog>("dlgMain").FileName = _main = pMainPath ?? Docx.Write(pMain);
            Field<OpenFileDialog>("dlgMefaresh").FileName = _mefaresh = pMefareshPath ?? Docx.Write(pMefaresh);
            Call("EnableOpenButton");
            Assert.True(Field<Button>("btnOpenFiles").Enabled);
            Click("btnOpenFiles_Click");
            Field<ComboBox>("cbAllStyles").SelectedItem = pStyle;
        }

        private void Plant(string[] pMain, string[] pMefaresh, string pStyle = Docx.DibburStyle)
        {
            Open(pMain, pMefaresh, pStyle);
            Click("btnPutKishurim_Click");
        }

        /// <summary>
        /// Runs the action, answering each modal form that it shows (by default closing it), and counts them.
        /// </summary>
        private static int Answering(Action pAction, Action<Form> pAnswer = null)
        {
            int shown = 0;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box != null)
                    {
                        shown++;
                        (pAnswer ?? (f => f.Close()))(box);
                    }
                };
                timer.Start();
                pAction();
            }
            return shown;
        }

        /// <summary>
        /// Saves the file under a new name, typed into the save dialog that it shows.
        /// </summary>
        private static void SaveNew(FileAccess pFile, RichTextBox pRich, string pPath)
        {
            // The answer writes the path into the first ComboBox with empty text and presses the
            // form's accept button.
            Answering(() => pFile.SaveNewFile(pRich, Encoding.UTF8), pDialog =>
            {
                pDialog.Controls.OfType<ComboBox>().First(c => c.Text == string.Empty).Text = pPath;
                pDialog.AcceptButton.PerformClick();
            });
        }

        /// <summary>
        /// Saves the FileAccess over its own file with a throwaway RichTextBox, then reads that
        /// file back. Only the names MainFile and MefareshFile map to a path.
        /// </summary>
        private string[] Saved(string pFile)
        {
            Field<FileAccess>(pFile).SaveFile(new RichTextBox(), Encoding.UTF8);
            return Docx.Read(pFile == "MainFile" ? _main : _mefaresh);
        }

        private T Field<T>(string pName)
        {
            // GetField gives null for a name Form1 lacks, so a renamed field shows up here as a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private void Call(string pName, params object[] pArguments)
        {
            typeof(Form1).GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, pArguments);
        }

        private void Click(string pHandler)
        {
            Call(pHandler, null, EventArgs.Empty);
        }
    }
}
