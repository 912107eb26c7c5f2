/*
 * Parses "left=right" strings into a two-column table of word pairs. IsEqual checks whether a
 * phrase word, paired with the undotted form of a main-text word, matches any row, returning 0 on
 * the first match and -1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hamqusharot
{
    class Dictionary
    {
        /// <summary>
        /// Column 0 holds the text before the first '=' and column 1 the segment after it, up to
        /// any later '='.
        /// </summary>
        string[,] _words;
        public Dictionary(string[] pWords)
        {
            _words = new string[pWords.Length, 2];
            int i = 0;
            while (i < pWords.Length)
            {
                string[] spl = pWords[i].Split('=');
                _words[i, 0] = spl[0];
                _words[i, 1] = spl[1];
                i += 1;
            }
        }
        internal int IsEqual(List<string> pDibburHammathil, int pIndexInDibbur, string pWordInMain, int pLocationInMain)
        {
            TanachMilla matchmilla = new TanachMilla(pWordInMain);
            bool IsNot;
            if (_words != null)
            {
                // Length counts every cell, so halving it gives the row count: three pairs make
                // six cells and three passes.
                for (int i = 0; i < (_words.Length / 2); i++)
                {
                    if (_words[i, 1].Contains(' ') == false)
                    {
                        if (_words[i, 0] == pDibburHammathil[pIndexInDibbur] && _words[i, 1] == matchmilla.NotDotted)
                        {
                            return 0;
                        }
                    }
                    IsNot = false;
                    for (int j = pIndexInDibbur; j < pDibburHammathil.Count; j++)
                    {
                        if (_words[i, 0] == pDibburHammathil[j] && _words[i, 1] == matchmilla.NotDotted)
                        {
                            IsNot = true;
                        }
                        else
                        {
                            IsNot = false;
                            break;
                        }
                    }
                }
            }
            return -1;
        }
    }
}
