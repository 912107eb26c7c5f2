using System.Collections.Generic;
using System.Linq;

namespace Hamqusharot
{
    static class Milla
    {
        public static string ListToString(List<string> pList, string pSeparator)
        {
            return string.Join(pSeparator, pList);
        }

        /// <summary>
        /// Cuts the first word out of a text
        /// </summary>
        /// <param name="pText">The text, which may begin with spaces, punctuation, digits or a link</param>
        /// <returns>The word as it stands in the text, the word without its quotes (רש"י), and what stands before it. Where the text holds no word, all of it stands before an empty word.</returns>
        public static SentenceCut GetFirstWord(string pText)
        {
            SentenceCut returned = new SentenceCut();
            int start = 0;
            while (start < pText.Length && !Dot.IsPartOfMillaNew(pText[start]))
                start++;
            int end = start;
            while (end < pText.Length && (Dot.IsPartOfMillaNew(pText[end]) ||
                end > start && end + 1 < pText.Length && (pText[end] == '"' || pText[end] == '\'') && Dot.IsPartOfMillaNew(pText[end + 1])))
                end++;
            returned.CharsBeforeWord = pText.Substring(0, start);
            returned.UnProcessedWord = pText.Substring(start, end - start);
            returned.Word = returned.UnProcessedWord.Replace("\"", string.Empty).Replace("'", string.Empty);
            return returned;
        }

        /// <summary>
        /// Compares a word of the dibbur hammathil with a word of the main text, which may carry nikkud and teamim
        /// </summary>
        /// <param name="pIgnoreVavYod">If true, a final vav or yod in either word is ignored</param>
        public static bool IsEqual(string pFirst, string pSecond, bool pIgnoreVavYod)
        {
            string second = Dot.WithoutDots(pSecond);
            return pFirst == second || pIgnoreVavYod && WithoutFinalVavYod(pFirst) == WithoutFinalVavYod(second);
        }

        /// <summary>
        /// Checks if one word is the other with one more letter of משה וכלב in front
        /// </summary>
        public static bool IsEqualToMosheVechalevLetter(string pFirst, string pSecond)
        {
            string first = Dot.WithoutDots(pFirst);
            string second = Dot.WithoutDots(pSecond);
            return IsWithPrefixLetter(first, second) || IsWithPrefixLetter(second, first);
        }

        private static bool IsWithPrefixLetter(string pLonger, string pShorter)
        {
            return pLonger.Length == pShorter.Length + 1 && Dot.IsMosheVechalev(pLonger[0]) && pLonger.Substring(1) == pShorter;
        }

        private static string WithoutFinalVavYod(string pWord)
        {
            if (pWord.Length > 1 && "וי".Contains(pWord.Last()))
                return pWord.Remove(pWord.Length - 1);
            return pWord;
        }
    }
}
