/*
 * Defines the Hebrew points as character constants, plus stateless helpers that classify
 * characters, strip or count points and build or trim pointed prefixes. Most helpers rest on IsOt
 * and IsNikkud to tell letters from points. WithoutDots, IndexInDottedWord and the private
 * IsHaserEqual work together to decide whether a pointed word matches an unpointed spelling that
 * has one extra vav or yod. DotPrefixOld calls DotSegolitPrefix, which relies on NumOfHavarot and
 * IsWordSegolit, to list the pointed forms a one-letter prefix can take.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hamqusharot
{
    static class Dot
    {
        public const char Patah = 'ַ';
        public const char Sheva = 'ְ';
        public const char HtfSegol = 'ֱ';
        public const char HtfPatah = 'ֲ';
        public const char HtfKamas = 'ֳ';
        public const char Hirik = 'ִ';
        public const string FHirik = "ִי";

        public const char Sere = 'ֵ';
        public const char Segol = 'ֶ';
        public const char Kamas = 'ָ';
        public const char LeftShin = 'ׂ';
        public const char RightShin = 'ׁ';
        public const char Holam = 'ֹ';
        public const string FHolam = "וֹ";
        public const char Dagesh = 'ּ';
        /// <summary>
        /// Same character as Dagesh, so code tells the two apart by the letter before it, as
        /// NumOfHavarot does with vav.
        /// </summary>
        public const char Shuruk = 'ּ';
        public const string FShuruk = "וּ";
        public const char Kubbus = 'ֻ';

        /// <summary>
        /// IsOt treats this character as a letter, so WithoutDots and WithoutTeamim keep it.
        /// </summary>
        public const char DBLeftShin = '^';

        ///////////***********************////////////////////////
        ///////////הפונקציות מטפלות בניקוד, לכן מתעלמות מחצי תיבה
        ///////////***********************////////////////////////

        public static string WithoutDots(string DottedWord)
        {
            // Keeps only characters IsOt accepts and drops every point, mark and space; for
            // example "שָׁלוֹם" yields "שלום".
            string ret = "";
            string tmp = DottedWord;
            foreach (char letter in tmp)
            {
                if (IsOt(letter)) ret += letter.ToString();
            }
            return ret;
        }

        public static string WithoutTeamim(string DottedMutamWord)
        {
            string ret = "";
            string tmp = DottedMutamWord;
            foreach (char letter in tmp)
            {
                if ((IsOt(letter))||(IsNikkud(letter))) ret += letter;
            }
            return ret;
        }

        public static List<string> DotPrefixOld(char PPrefix, string PWord)
        {
            List<string> ret = new List<string>();
            // A word under two characters has no point to inspect, so the prefix simply takes a
            // sheva.
            if (PWord.Length < 2) ret.Add(PPrefix.ToString() + Sheva + PWord);
            else
            {
                char nextLetter = PWord[0];
                char nextDot = PWord[1];
                string Prefix = PPrefix.ToString();
                // When the first letter carries a shin dot or dagesh, the vowel is read one
                // position later, and a second such mark moves it one more.
                if (((nextDot == RightShin) || (nextDot == LeftShin) || (nextDot == Dagesh)) && PWord.Length > 2)//אחרי שי"ן קמוצה מקיפה או דגש
                {
                    if ((((PWord[2] == RightShin) || (PWord[2] == LeftShin)) || (PWord[2] == Dagesh)) && PWord.Length > 3) nextDot = PWord[3]; else nextDot = PWord[2];
                }
                // HtfSegol, HtfPatah and HtfKamas give the prefix Segol, Patah and Kamas; Sheva
                // gives Hirik; anything else, an unpointed second character included, gives Sheva.
                // For example, ב before "חֲלוֹם" yields "בַחֲלוֹם".
                switch (nextDot)
                {
                    case HtfSegol:
                        Prefix += Segol;
                        break;
                    case HtfPatah:
                        Prefix += Patah;
                        break;
                    case HtfKamas:
                        Prefix += Kamas;
                        break;
                    case Sheva:
                        Prefix += Hirik;
                        // For a word that starts with yod, the character at index 1 is removed,
                        // which is the sheva when it sits directly after the yod.
                        if (nextLetter == 'י') PWord = PWord[0] + PWord.Substring(2);
                        break;
                    default:
                        Prefix += Sheva;
                        break;
                }

                Prefix += PWord;
                ret.Add(Prefix);
                // Every prefix except ד also gets a kamatz form, built from PWord as it may have
                // been shortened above and added only when it is non-null.
                Prefix = PPrefix != 'ד' ? DotSegolitPrefix(PPrefix, PWord) : null;
                if (Prefix != null) ret.Add(Prefix);
            }
            return ret;
        }

        public static string DotSegolitPrefix(char PPrefix, string PWord)
        {
            string ret = null;
            int NumHavarot = NumOfHavarot(PWord);
            // The kamatz form applies to a word with one counted point that does not start with a
            // sheva-pointed letter or an unpointed yod lacking FShuruk or FHolam, or to a
            // two-point word that IsWordSegolit accepts; otherwise the result stays null.
            if (((NumHavarot == 1) && (PWord[1] != Sheva) && !(((PWord[1] == RightShin) || (PWord[1] == LeftShin)) && (PWord[2] == Sheva)) && !((PWord[0] == 'י') && !IsNikkud(PWord[1]) && PWord.Substring(1, 2) != FShuruk && PWord.Substring(1, 2) != FHolam)) || ((NumHavarot == 2) && IsWordSegolit(PWord)))
            {
                ret = PPrefix.ToString() + Kamas + PWord;
            }
            return ret;
        }

        public static int NumOfHavarot(string PWord)
        {
            int ret = 0;
            for (int i = 0; i < PWord.Length; i++)
            {
                // Counts IsNikkud points other than LeftShin, RightShin and Sheva; the dagesh
                // character counts only after a vav, where it forms FShuruk. For "שָׁלוֹם" the
                // kamatz and holam give 2.
                if (IsNikkud(PWord[i]) && PWord[i] != LeftShin && PWord[i] != RightShin && PWord[i] != Sheva && (PWord[i] != Dagesh || PWord[i - 1] == 'ו')) ret++;
            }
            return ret;
        }

        public static string CutPrefix(string PWord, decimal PrefixesNum)
        {
            int numOfPrefixes = 0;
            int i = 0;
            string tmp = "";
            // Stops just past the letter at zero-based letter index PrefixesNum, so PWord must
            // hold more letters than that; with 1, "הַבַּיִת" is cut to start at its ב.
            while (numOfPrefixes <= PrefixesNum)
            {
                if (IsOt(PWord[i])) numOfPrefixes++;
                i++;
            }
            tmp = PWord.Substring(i - 1);
            // Scans only the points of the new first letter and deletes the first dagesh among
            // them, turning the example into "בַיִת".
            for (int j = 1; j < tmp.Length; j++)
            {
                if (IsOt(tmp[j])) //אותיות
                {
                    break;
                }
                if (tmp[j] == Dagesh)  //דגש
                {
                    tmp = tmp.Remove(j, 1);
                    break;
                }
            }
            // A leading yod with no point of its own, and not forming FHolam or FShuruk with what
            // follows, gets a sheva inserted after it.
            if (tmp[0] == 'י' && ((tmp.Length <= 1 || !IsNikkud(tmp[1])) && ((tmp.Length <= 2 || (tmp.Substring(1, 2) != FHolam && tmp.Substring(1, 2) != FShuruk))))) tmp = "יְ" + tmp.Substring(1);
            return tmp;
        }

        public static char GetMansefachSofit(char Letter)
        {
            switch (Letter)
            {
                case 'כ': return 'ך';
                case 'מ': return 'ם';
                case 'נ': return 'ן';
                case 'פ': return 'ף';
                case 'צ': return 'ץ';
                default: return '\u0000';
            }
        }

        public static char GetMansefachKefufa(char Letter)
        {
            switch (Letter)
            {
                case 'ך': return 'כ';
                case 'ם': return 'מ';
                case 'ן': return 'נ';
                case 'ף': return 'פ';
                case 'ץ': return 'צ';
                default: return '\u0000';
            }
        }

        public static char NumberToDot(char pKeyChar)
        {
            char ret = pKeyChar;
            // Every digit and the characters ';', '-', '=' and backslash each select one point;
            // all other input, letters included, comes back unchanged.
            switch (pKeyChar)
            {
                case ';':
                    ret = (char)Dot.Sheva;
                    break;
                case '1':
                    ret = (char)Dot.HtfSegol;
                    break;
                case '2':
                    ret = (char)Dot.HtfPatah;
                    break;
                case '3':
                    ret = (char)Dot.HtfKamas;
                    break;
                case '4':
                    ret = (char)Dot.Hirik;
                    break;
                case '5':
                    ret = (char)Dot.Sere;
                    break;
                case '6':
                    ret = (char)Dot.Segol;
                    break;
                case '7':
                    ret = (char)Dot.Patah;
                    break;
                case '8':
                    ret = (char)Dot.Kamas;
                    break;
                case '9':
                    ret = (char)Dot.LeftShin;
                    break;
                case '0':
                    ret = (char)Dot.RightShin;
                    break;
                case '-':
                    ret = (char)Dot.Holam;
                    break;
                case '=':
                    ret = (char)Dot.Dagesh;
                    break;
                case '\\':
                    ret = (char)Dot.Kubbus;
                    break;
                default:
                    ret = pKeyChar;
                    break;
            }
            return ret;
        }

        public static int IndexInDottedWord(string pNotDotted, string pDotted, int pPosition)
        {
            int ret = 0;
            // When the letters agree, each step moves one past the previous match and then forward
            // to the next letter. For "שלום" and "שָׁלוֹם", position 2 returns 4, the vav.
            if (WithoutDots(pDotted) == pNotDotted)
            {
                for (int i = 1; i <= pPosition; i++)
                {
                    ret++;
                    while (ret < pDotted.Length)
                    {
                        if (pDotted[ret] == pNotDotted[i]) break;
                        ret++;
                    }
                }
            }
            else if (WithoutDots(pDotted).Length + 1 <= pNotDotted.Length)
            {
                for (int i = 1; i <= pPosition; i++)
                {
                    ret++;
                    while ((ret < pDotted.Length) && (pDotted[ret] != pNotDotted[i]) && ((pDotted[ret] != Hirik) || (pNotDotted[i] != 'י')) && ((pDotted[ret] != Kubbus) || (pNotDotted[i] != 'ו'))) ret++;
                    if (ret == pDotted.Length)
                    {
                        ret = -1;
                        break;
                    }
                }
            }
            // Any other letter mismatch falls through with 0, the same value that position 0
            // gives.
            return ret;
        }

        static bool IsWordSegolit(string Word)
        {
            string tmp = "";
            foreach (char letter in Word)
            {
                if (letter != '\u05C1' && letter != '\u05C2' && letter != Dot.Sheva) tmp += letter.ToString();
            }
            return ((tmp.Length == 5) && ((tmp[1] == Holam || tmp[1] == Segol || tmp[1] == Sere || tmp[1] == Kamas || (tmp[1] == Patah) && IsThroaty(tmp[2])) && ((tmp[3] == Segol) && ((tmp[4] != '\u05D4') || WithoutDots(tmp) == "הגה") || (tmp[3] == Patah) && (IsThroaty(tmp[2]) || IsThroaty(tmp[4])))));
        }

        public static bool IsOt(char Letter)
        {
            // Accepts code points 1488 through 1514, plus the '^' used by DBLeftShin.
            return ((System.Convert.ToInt32(Letter) <= 1514) && (System.Convert.ToInt32(Letter) >= 1488)) || Letter == '^';
        }

        public static bool IsMosheVechalev(char Letter)
        {
            // This and the single-character predicates that follow each test membership in a fixed
            // string of letters.
            return "משהוכלבד".Contains(Letter);
        }

        public static bool IsNikkud(char Letter)
        {
            return "ְֱֲֳִֵֶַָֹֻּׁׂ".Contains(Letter);
        }

        public static bool IsBumaf(char Letter)
        {
            return "בומפ".Contains(Letter);
        }

        public static bool IsLiNakam(char Letter)
        {
            return "לינקמו".Contains(Letter);
        }

        public static bool IsThroaty(char Letter)
        {
            return "אהחע".Contains(Letter);
        }

        public static bool IsBegedKefet(char Letter)
        {
            return "בגדכפת".Contains(Letter);
        }

        public static bool EndsWithOpenHavara(string Word)
        {
            return !((Word.Last() != 'ה' && Word.Last() != 'א' && ((Word.Last() != 'י') || (Word.Length <= 1 || ((Word[Word.Length - 2] != '\u05B5') && (Word[Word.Length - 2] != '\u05B4')))) && !Word.EndsWith(Dot.FShuruk) && !Word.EndsWith(Dot.FHolam) && Word.Last() != '\u05B7')) || Word.Last() == '\u05B8';
        }

        public static bool IsVeheemanty(char Letter)
        {
            return "והאמםנןתי".Contains(Letter);
        }

        public static bool IsEthan(char Letter)
        {
            return "אינת".Contains(Letter);
        }

        public static bool IsEthana(char Letter)
        {
            return "אהינת".Contains(Letter);
        }

        public static bool IsLidroshLiskhok(string TwoLetters)
        {
            // Input that is not exactly two characters throws instead of returning false;
            // two-character input is checked against nine fixed pairs.
            if (TwoLetters.Length != 2) throw new Exception("קלט לא תקין בבדיקת לדרש לצחק");
            return (TwoLetters == "לד" || TwoLetters == "דע" || TwoLetters == "רד" || TwoLetters == "שב" || TwoLetters == "לכ" || TwoLetters == "לך" || TwoLetters == "צא" || TwoLetters == "חד")||(TwoLetters=="קע");
        }

        public static bool IsShoresh(string Word)
        {
            // True only for two to four characters that all pass IsOt, so any point makes it
            // false.
            return (Word.Length == 2 && IsOt(Word[0]) && IsOt(Word[1])) || (Word.Length == 3 && IsOt(Word[0]) && IsOt(Word[1]) && IsOt(Word[2])) || (Word.Length == 4 && IsOt(Word[0]) && IsOt(Word[1]) && IsOt(Word[2]) && IsOt(Word[3]));
        }
        public static bool IsBikatGer(char Letter)
        {
            return "בקעתגר".Contains(Letter);
        }

        public static bool IsMansefach(char Letter)
        {
            return "מנצפכ".Contains(Letter);
        }

        public static bool IsMansefachSofit(char Letter)
        {
            return "םןץףך".Contains(Letter);
        }

        public static bool IsAntiDagesh(char Letter)
        {
            return (IsThroaty(Letter) || Letter == 'ר');
        }

        public static bool IsPartOfMillaNew(char pLetter)
        {
            // Also admits two escaped marks, character 8205 and whatever Taam.IsTaam accepts.
            return IsOt(pLetter) || IsNikkud(pLetter) || (pLetter == '\u05BD') || (pLetter == '\u05BF') || (System.Convert.ToChar(8205) == pLetter) || Taam.IsTaam(pLetter);
        }

        public static bool IsDotted(string pWord)
        {
            bool ret = false;
            foreach (char nikkud in pWord)
            {
                if (IsNikkud(nikkud))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        static bool IsHaserEqual(string pDottedWord, string pNotDottedWord, char pChar)
        {
            int location, locationInTdh;
            bool IsMatch = false;
            location = pNotDottedWord.IndexOf(pChar);
            // Only the first occurrence of pChar is tried, and never at the first or last
            // position.
            if ((location != -1) && (location != 0) && (location != pNotDottedWord.Length - 1))
            {
                string WithoutLetter = pNotDottedWord.Remove(location, 1);
                // Removing that letter must leave exactly the pointed word's letters, as "קולות"
                // without its first vav gives "קלות", matching "קֹלוֹת".
                if (WithoutLetter == WithoutDots(pDottedWord))
                {
                    // location - 1 is the letter before the removed one; its point, possibly after
                    // a dagesh or shin dot, must stand in for that letter. For "קֹלוֹת" this is
                    // index 0, and the holam at index 1 matches.
                    locationInTdh = IndexInDottedWord(WithoutLetter, pDottedWord, location - 1);
                    if (locationInTdh == -1) IsMatch = false;
                    else if (locationInTdh >= pDottedWord.Length - 1) IsMatch = false;
                    else if (pDottedWord.Length <= 2) IsMatch = false;
                    else if (pChar == 'ו' && ((pDottedWord[locationInTdh + 1] == Dot.Kubbus) || ((pDottedWord.Length > locationInTdh + 2) && (pDottedWord[locationInTdh + 1] == Dot.Dagesh) && (pDottedWord[locationInTdh + 2] == Dot.Kubbus)) || (pDottedWord[locationInTdh + 1] == Dot.Holam) || ((pDottedWord.Length > locationInTdh + 2) && (pDottedWord[locationInTdh + 2] == Dot.Holam) && ((pDottedWord[locationInTdh + 1] == Dot.Dagesh) || (pDottedWord[locationInTdh + 1] == Dot.RightShin) || (pDottedWord[locationInTdh + 1] == Dot.LeftShin))))) IsMatch = true;
                    else if (pChar == 'י' && (((pDottedWord[locationInTdh + 1] == Dot.Hirik) || (pDottedWord[locationInTdh + 1] == Dot.Sere) || (pDottedWord[locationInTdh + 1] == Dot.Segol)) || (pDottedWord.Length > locationInTdh + 2) && pDottedWord[locationInTdh + 1] == Dot.Dagesh && (pDottedWord[locationInTdh + 2] == Dot.Hirik || pDottedWord[locationInTdh + 2] == Dot.Sere))) IsMatch = true;
                    else IsMatch = false;
                }
            }
            return IsMatch;
        }

        public static bool IsHaserEqual(string pDottedWord, string pNotDottedWord)
        {
            // Tries vav first and then yod; true if removing either one explains the difference.
            if (IsHaserEqual(pDottedWord, pNotDottedWord, 'ו')) return true;
            else if (IsHaserEqual(pDottedWord, pNotDottedWord, 'י')) return true;
            else return false;
        }
    }    
}
