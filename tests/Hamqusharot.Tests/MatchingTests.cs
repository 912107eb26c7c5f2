using System;
using System.Collections.Generic;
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
            SentenceCut cut = Milla.GetFirstWord("#12 3. רש\"י אמר");
            Assert.Equal("#12 3. ", cut.CharsBeforeWord);
            Assert.Equal("רש\"י", cut.UnProcessedWord);
            Assert.Equal("רשי", cut.Word);
            Assert.Equal("אמר", Milla.GetFirstWord("אמר\" שם").UnProcessedWord);
            cut = Milla.GetFirstWord("\r־ 5 ");
            Assert.Equal(string.Empty, cut.Word);
            Assert.Equal(string.Empty, cut.UnProcessedWord);
            Assert.Equal("\r־ 5 ", cut.CharsBeforeWord);
        }

        [Fact]
        public void IsEqualIgnoresDotsAndAFinalVavOrYodOnlyWhenAsked()
        {
            Assert.True(Milla.IsEqual("בראשית", "בְּרֵאשִׁ֖ית", false));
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
            Assert.False(Milla.IsEqualToMosheVechalevLetter("אמר", "גאמר"));
            Assert.False(Milla.IsEqualToMosheVechalevLetter("אמר", "ולאמר"));
        }

        [Fact]
        public void GetWordsLocationTakesAPrefixLetterAndStopsAtVegomer()
        {
            Assert.Equal(0, Open("וַיֹּאמֶר מֹשֶׁה אֶל הָעָם׃").GetWordsLocation(new List<string> { "יאמר", "משה", "וגו" }, false, 10, false, true, false));
            Assert.Equal(-1, Open("יֹּאמֶר").GetWordsLocation(new List<string> { "ויאמר" }, false, 10, false, true, false));
            Assert.Equal(0, Open("יֹּאמֶר").GetWordsLocation(new List<string> { "ויאמר" }, false, 10, true, true, false));
        }

        [Fact]
        public void ADictionaryLineWithoutAnEqualsSignIsRefused()
        {
            Assert.Throws<IndexOutOfRangeException>(() => new Dictionary(new[] { "ברא=יצר", "פגום" }));
        }

        private static FileAccess Open(string pText)
        {
            FileAccess file = new FileAccess(Docx.Write(pText));
            file.OpenFile(new RichTextBox(), Encoding.UTF8, false);
            return file;
        }
    }
}
