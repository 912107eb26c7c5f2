/*
 * Holds Hebrew mark characters as named constants, with static helpers that classify characters
 * and words by them. IsMilel reduces a pointed word by dropping some characters and punctuation,
 * then finds its last two characters that Dot.IsNikkud accepts. It tests these against a series of
 * fixed point, letter and ending patterns, and the first pattern that matches returns true. IsTaam
 * tests membership in the constant set, and DeleteTeamim keeps only points, letters and one extra
 * character. TaamInPreviousWord walks backwards past a word boundary to a mark. All the point and
 * letter tests are delegated to Dot.
 */
using System;
using System.Linq;

namespace Hamqusharot
{
    class Taam
    {
        public static char Pashta = '֙';
        public static char Mahpach = '֤';
        public static char Kadma = '֨';
        public static char Munah = '֣';
        public static char Qaton = '֔';
        public static char Gadol = '֕';
        public static char Mercha = '֥';
        public static char Tippecha = '֖';
        public static char Etnahta = '֑';
        public static char Pazer = '֡';
        public static char TelishaQetanna = '֩';
        public static char TelishaGedola = '֠';
        public static char Azla = '֜';
        public static char Pasek = '|';
        public static char Reveeee = '֗';
        public static char Darga = '֧';
        public static char Tevir = '֛';
        public static char Yetiv = '֚';
        public static char Zarqa = '֘';
        public static char Segol = '֒';
        public static char SofPasuk = '\u05BD';
        public static char Gershayim = '֞';
        public static char Meteg = '\u05BD';

        public static bool IsMilel(string pWord)
        {
            string wordWithoutDercham = string.Empty;
            char firstNikkud, secondNikkud;
            int firstNikkudIndex, secondNikkudIndex;

            for (int i = 0; i < pWord.Length; i++)
            {
                // The reduced word drops two fixed characters, one point when it is the last
                // character, another point unless it follows one particular letter, and all
                // punctuation. Words shorter than five characters after this return false.
                if (pWord[i] != '\u05C2' && pWord[i] != '\u05C1' && !(pWord[i] == '\u05B0' && i == pWord.Length - 1)
                    && !(pWord[i] == '\u05BC' && pWord[i - 1] != '\u05D5') && char.IsPunctuation(pWord[i]) == false)
                    wordWithoutDercham += pWord[i].ToString();
            }
            if (wordWithoutDercham.Length < 5)
                return false;

            firstNikkud = ' ';
            secondNikkud = ' ';
            firstNikkudIndex = 0;
            secondNikkudIndex = 0;
            // Scans from the end for the last point and the one before it. If no point precedes
            // the last one, secondNikkud stays blank and the result is false.
            for (int i = wordWithoutDercham.Length - 1; i >= 0; i--)
            {
                if (Dot.IsNikkud(wordWithoutDercham[i]))
                {
                    firstNikkud = wordWithoutDercham[i];
                    firstNikkudIndex = i;
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (Dot.IsNikkud(wordWithoutDercham[j]))
                        {
                            secondNikkud = wordWithoutDercham[j];
                            secondNikkudIndex = j;
                            break;
                        }
                    }
                }
                if (secondNikkud != ' ')
                {
                    break;
                }
            }

            if (secondNikkud == ' ' || secondNikkud == '\u05B0')
                return false;
            // Each rule from here tests a fixed combination of the two points, neighbouring
            // letters judged by Dot.IsThroaty, or a word ending. The first rule that matches
            // returns true.
            if (firstNikkud == '\u05B7' && secondNikkud == '\u05B7' && Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex - 1]))
                return true;
            if ((wordWithoutDercham.Last() == '\u05B7' && Dot.IsThroaty(wordWithoutDercham[wordWithoutDercham.Length - 2])))
                return true;
            if (secondNikkud == '\u05B6' || secondNikkud == '\u05B9' || secondNikkud == '\u05B5')
            {
                if (firstNikkud == '\u05B7' && wordWithoutDercham.Length > firstNikkudIndex + 1 && Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex + 1]) &&
                    !Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex - 1]))
                    return true;
                if (firstNikkud == '\u05B6' && (wordWithoutDercham.Length <= firstNikkudIndex + 1 || !"החע".Contains(wordWithoutDercham[firstNikkudIndex + 1]))
                    && !Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex - 1]))
                    return true;
            }
            if (secondNikkud == '\u05B8' && firstNikkud == '\u05B6' && (wordWithoutDercham.Length <= firstNikkudIndex + 1 || !Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex + 1])) && !Dot.IsThroaty(wordWithoutDercham[firstNikkudIndex - 1]))
                return true;
            if (secondNikkud == '\u05B9' && wordWithoutDercham.EndsWith("וּ"))
                return true;
            if ((secondNikkud == '\u05B7' || secondNikkud == '\u05B8') && firstNikkud == '\u05B4' && wordWithoutDercham[firstNikkudIndex - 1] == '\u05D9')
                return true;
            if (secondNikkud == '\u05B6' && wordWithoutDercham.EndsWith("ִי"))
                return true;
            if (wordWithoutDercham.EndsWith("ֵ" + ("הוּ")))
                return true;
            // This last check runs on the original pWord rather than the reduced form, so the
            // characters removed earlier still count here.
            if (pWord.EndsWith("ֶ" + ("נּוּ"))
                || pWord.EndsWith("ֶ" + ("נָּה")))
                return true;
            return false;
        }

        /// <summary>
        /// Keeps only characters that Dot.IsNikkud or Dot.IsOt accept, plus one fixed character,
        /// and drops everything else.
        /// </summary>
        private static string DeleteTeamim(string pWord)
        {
            string result = string.Empty;
            var word = pWord;

            for (int i = 0; i < word.Length; i++)
            {
                var char1 = word[i];
                if (Dot.IsNikkud(char1) || Dot.IsOt(char1) || char1 == '\u05BE')
                    result += char1.ToString();
            }
            return result;
        }

        public static bool IsTaam(char pChar)
        {
            // Rebuilds the set of all named marks, plus further marks listed inline, on every call
            // and checks whether pChar is in it.
            return (Mahpach.ToString() + Kadma + Munah + Qaton + Gadol + Mercha + Darga
            + Tevir + Pazer + Reveeee + Etnahta + Tippecha + Azla + Gershayim + Pashta + TelishaQetanna + Zarqa + Segol + Pasek + TelishaGedola + Yetiv + Meteg + "֪֭֮֝֓֫֬").Contains(pChar);
        }

        /// <summary>
        /// Moves back from pIndex to the nearest space or newline, or to index zero. It then
        /// continues back to the closest mark character before that point and returns it.
        /// </summary>
        private static char TaamInPreviousWord(string pText, int pIndex)
        {
            int cursor = pIndex;
            while (cursor > 0 && pText[cursor] != ' ' && pText[cursor] != '\n')
                cursor--;
            while (!IsTaam(pText[cursor]))
                cursor--;
            return pText[cursor];
        }

    }
}
