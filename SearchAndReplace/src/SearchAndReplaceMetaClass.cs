/*
 * Lowercases a string, deletes some article and demonstrative words from it, and returns the
 * result while keeping it for Values. The static call counter is shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SearchAndReplace
{
    public class SearchAndReplaceMetaClass
    {
        int linenumber;
        static int count;

        public SearchAndReplaceMetaClass()
        {

        }

        /// <summary>
        /// Only the words are deleted, not the spaces around them, so "The cat" becomes " cat".
        /// Values returns null before the first call.
        /// </summary>
        public object SearchAndReplace(string sInput, int nRowNum = -1)
        {
            object obj;

            obj = sInput;
            string text = sInput.ToLower();
            text = Regex.Replace(text, @"\bthat's\b", "");
            text = Regex.Replace(text, @"\bthat\b", "");
            text = Regex.Replace(text, @"\bthis\b", "");
            text = Regex.Replace(text, @"\bthe\b", "");
            text = Regex.Replace(text, @"\bthat is\b", "");
            obj = text;

            results = obj as IEnumerable;
            r = results;
            List<string> result_list = obj as List<string>;
            string[] s_result_array = obj as string[];
            obj.GetType();
            count++;
            return obj;
        }

        /// <summary>
        /// Holds the last returned string, which, being a string, is an IEnumerable of its chars.
        /// </summary>
        IEnumerable results;
        IEnumerable r;

        public IEnumerable Values()
        {
            return results;
        }
    }


}
