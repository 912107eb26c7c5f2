/*
 * Tests Milla, Taam, Dot, Dictionary and FileAccess directly, without Form1. A document to search
 * is written with Docx.Write and opened through the Open helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Hamqusharot.Tests
{
    /// <summary>
    /// The rules that planting the links rests on.
    /// </summary>
    public class MatchingTests
    {
        [Fact]
        public void GetFirstWordCutsTheWordFromWhatStandsBeforeIt()
        {
            // Everything before the first letter, a number marker included, goes to
            // CharsBeforeWord. The quotation mark inside "רש"י" stays in UnProcessedWord but not
            // in Word, while a quotation mark after a word is left out of it.
            SentenceCut cut = Milla.GetFirstWord("#12 3. רש\"י אמר");
            Assert.Equal("#12 3. ", cut.CharsBeforeWord);
            Assert.Equal("רש\"י", cut.UnProcessedWord);
            Assert.Equal("רשי", cut.Word);
            Assert.Equal("אמר", Milla.GetFirstWord("אמר\" שם").UnProcessedWord);
            // With no letter at all, the whole string goes to CharsBeforeWord and both words are
            // empty.
            cut = Milla.GetFirstWord("\r־ 5 ");
            Assert.Equal(string.Empty, cut.Word);
            Assert.Equal(string.Empty, cut.UnProcessedWord);
            Assert.Equal("\r־ 5 ", cut.CharsBeforeWord);
        }

        [Fact]
        public void IsEqualIgnoresDotsAndAFinalVavOrYodOnlyWhenAsked()
        {
            Assert.True(Milla.IsEqual("בראשית", "בְּרֵאשִׁ֖ית", false));
            // Without the flag a final yod makes the words differ. With it, a final yod or vav on
            // either side is ignored, but a different last letter is not.
            Assert.False(Milla.IsEqual("אבי", "אָב", false));
            Assert.True(Milla.IsEqual("אבי", "אָב", true));
            Assert.True(Milla.IsEqual("אב", "אָבוּ", true));
            Assert.False(Milla.IsEqual("אבג", "אָבַד", true));
        }

        [Fact]
        public void IsEqualToMosheVechalevLetterTakesOnePrefixLetterOnEitherSide()
        {
            Assert.True(Milla.IsEqualToMosheVechalevLetter("ויאמר", "יֹּאמֶר"));
            Assert.True(Milla.IsEqualToMosheVechalevLetter("אמר", "לֵאמֹר"));
            // At most one prefix letter is taken: ג does not count as one here, and ולאמר would
            // need two.
            Assert.False(Milla.IsEqualToMosheVechalevLetter("אמר", "גאמר"));
            Assert.False(Milla.IsEqualToMosheVechalevLetter("אמר", "ולאמר"));
        }

        [Fact]
        public void GetWordsLocationTakesAPrefixLetterAndStopsAtVegomer()
        {
            // The result is the dibbur's position, 0 here, or -1 when it is not found. The fourth
            // argument alone lets יאמר match ויאמר, and the last case shows that a dibbur longer
            // than the text is still found.
            Assert.Equal(0, Open("וַיֹּאמֶר מֹשֶׁה אֶל הָעָם׃").GetWordsLocation(new List<string> { "יאמר", "משה", "וגו" }, false, 10, false, true, false));
            Assert.Equal(-1, Open("יֹּאמֶר").GetWordsLocation(new List<string> { "ויאמר" }, false, 10, false, true, false));
            Assert.Equal(0, Open("יֹּאמֶר").GetWordsLocation(new List<string> { "ויאמר" }, false, 10, true, true, false));
            Assert.Equal(0, Open("בְּרֵאשִׁית בָּרָא").GetWordsLocation(new List<string> { "בראשית", "ברא", "אלהים" }, false, 10, false, true, false));
        }

        [Fact]
        public void IsKishurInTextPassesOverALongerNumber()
        {
            // #12 must not count as #1, while a later standalone #1 does.
            Assert.True(Open("#12 פירוש #1 פירוש").IsKishurInText("#1"));
            Assert.False(Open("#12 פירוש").IsKishurInText("#1"));
        }

        [Fact]
        public void ATextFileIsReadFromItsPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(path, "בראשית ברא");
            RichTextBox rich = new RichTextBox();
            new FileAccess(path).OpenFile(rich, Encoding.UTF8, false);
            Assert.Equal("בראשית ברא", rich.Text);
        }

        [Fact]
        public void PointingRulesReadNoFurtherThanTheWord()
        {
            Assert.False(Taam.IsMilel("שֹׁמֵרַ"));
            Assert.True(Taam.IsMilel("דָּבָרֶ"));
            // Cutting one prefix letter drops ה with its patah and also the dagesh of the letter
            // after it.
            Assert.Equal("ש" + Dot.RightShin + Dot.Kamas + "מַיִם", Dot.CutPrefix("הַש" + Dot.RightShin + Dot.Dagesh + Dot.Kamas + "מַיִם", 1));
        }

        [Fact]
        public void ADictionaryLineWithoutAnEqualsSignIsRefused()
        {
            Assert.Throws<IndexOutOfRangeException>(() => new Dictionary(new[] { "ברא=יצר", "פגום" }));
        }

        /// <summary>
        /// The FileAccess opens the written .docx into a throwaway RichTextBox before any search.
        /// </summary>
        private static FileAccess Open(string pText)
        {
            FileAccess file = new FileAccess(Docx.Write(pText));
            file.OpenFile(new RichTextBox(), Encoding.UTF8, false);
            return file;
        }
    }
}
