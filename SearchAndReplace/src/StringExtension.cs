/*
 * Extension and helper methods for strings: XML-to-JSON and JSON-to-XML conversion, character and
 * substring filtering, word splitting, substring extraction between markers, line numbering,
 * padding, XML indentation and regex-based replacement. Filter, ContainsChars, Left, Right and the
 * Skip overloads are the building blocks that other members here call. The nested JSon class walks
 * an XmlDocument recursively and groups each element's attributes and children by name, so
 * repeated names come out as JSON arrays. JsonToXml goes the other way line by line, tracking the
 * current element as braces and brackets open and close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using System.Web;

namespace SearchAndReplace
{ 
    public static class StringExtension
    {
        /// <summary>
        /// Writes JSON text directly into a StringBuilder. Every member and array item is followed
        /// by ", ", and the enclosing writer removes the last one before closing.
        /// </summary>
        public static class JSon
        {
            /// <summary>
            /// With XmlResolver set to null, no external DTDs or entities are fetched while
            /// loading; malformed XML throws XmlException from LoadXml.
            /// </summary>
            public static string XmlToJSON(string xml)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                return XmlToJSON(doc);
            }

            /// <summary>
            /// Example: &lt;a x="1"&gt;&lt;b&gt;2&lt;/b&gt;&lt;/a&gt; gives { "a": {"b": "2", "x":
            /// "1" }}. The root is written with its name, and members appear in sorted name order.
            /// </summary>
            public static string XmlToJSON(XmlDocument xmlDoc)
            {
                StringBuilder sbJSON = new StringBuilder();
                sbJSON.Append("{ ");
                XmlToJSONnode(sbJSON, xmlDoc.DocumentElement, true);
                sbJSON.Append("}");
                return sbJSON.ToString();
            }

            //  XmlToJSONnode:  Output an XmlElement, possibly as part of a higher array
            private static void XmlToJSONnode(StringBuilder sbJSON, XmlElement node, bool showNodeName)
            {
                // showNodeName is false for array items, whose shared name was already written
                // before the opening bracket.
                if (showNodeName)
                    sbJSON.Append("\"" + SafeJSON(node.Name) + "\": ");
                sbJSON.Append("{");
                // Build a sorted list of key-value pairs
                //  where   key is case-sensitive nodeName
                //          value is an ArrayList of string or XmlElement
                //  so that we know whether the nodeName is an array or not.
                SortedList<string, object> childNodeNames = new SortedList<string, object>();

                //  Add in all node attributes
                if (node.Attributes != null)
                    foreach (XmlAttribute attr in node.Attributes)
                        StoreChildNode(childNodeNames, attr.Name, attr.InnerText);

                //  Add in all nodes
                foreach (XmlNode cnode in node.ChildNodes)
                {
                    // Text content is stored under the key "value", so an element with both text
                    // and an attribute named value gets an array. Nodes that are neither XmlText
                    // nor XmlElement, such as comments or CDATA sections, are left out.
                    if (cnode is XmlText)
                        StoreChildNode(childNodeNames, "value", cnode.InnerText);
                    else if (cnode is XmlElement)
                        StoreChildNode(childNodeNames, cnode.Name, cnode);
                }

                // Now output all stored info
                foreach (string childname in childNodeNames.Keys)
                {
                    // Every entry was created as a List<object> by StoreChildNode, so this cast
                    // holds.
                    List<object> alChild = (List<object>)childNodeNames[childname];
                    // A name seen once is written as a plain member and a repeated name becomes an
                    // array: <r><i>1</i><i>2</i></r> gives "i": [ "1", "2" ].
                    if (alChild.Count == 1)
                        OutputNode(childname, alChild[0], sbJSON, true);
                    else
                    {
                        sbJSON.Append(" \"" + SafeJSON(childname) + "\": [ ");
                        foreach (object Child in alChild)
                            OutputNode(childname, Child, sbJSON, false);
                        // Removes the ", " that OutputNode added after the last array item.
                        sbJSON.Remove(sbJSON.Length - 2, 2);
                        sbJSON.Append(" ], ");
                    }
                }
                // Strips the final trailing ", "; an element with no attributes or children has none.
                if (childNodeNames.Count > 0)
                    sbJSON.Remove(sbJSON.Length - 2, 2);
                sbJSON.Append(" }");
            }

            //  StoreChildNode: Store data associated with each nodeName
            //                  so that we know whether the nodeName is an array or not.
            private static void StoreChildNode(SortedList<string, object> childNodeNames, string nodeName, object nodeValue)
            {
                // Pre-process contraction of XmlElement-s
                if (nodeValue is XmlElement)
                {
                    // Convert  <aa></aa> into "aa":null
                    //          <aa>xx</aa> into "aa":"xx"
                    XmlNode Node = (XmlNode)nodeValue;
                    // Only attribute-free elements are collapsed. An element with attributes, or
                    // with several or non-text children, stays an XmlElement and is written as a
                    // nested object.
                    if (Node.Attributes.Count == 0)
                    {
                        XmlNodeList cnodes = Node.ChildNodes;
                        if (cnodes.Count == 0)
                            nodeValue = null;
                        else if (cnodes.Count == 1 && (cnodes[0] is XmlText))
                            nodeValue = ((XmlText)(cnodes[0])).InnerText;
                    }
                }
                // Add nodeValue to ArrayList associated with each nodeName
                // If nodeName doesn't exist then add it
                List<object> ValuesAL;

                // The first value for a name creates its list and later values append to it; a
                // list with more than one entry is what makes XmlToJSONnode write an array.
                if (childNodeNames.ContainsKey(nodeName))
                {
                    ValuesAL = (List<object>)childNodeNames[nodeName];
                }
                else
                {
                    ValuesAL = new List<object>();
                    childNodeNames[nodeName] = ValuesAL;
                }
                ValuesAL.Add(nodeValue);
            }

            private static void OutputNode(string childname, object alChild, StringBuilder sbJSON, bool showNodeName)
            {
                // null comes from an empty, attribute-free element collapsed in StoreChildNode.
                if (alChild == null)
                {
                    if (showNodeName)
                        sbJSON.Append("\"" + SafeJSON(childname) + "\": ");
                    sbJSON.Append("null");
                }
                else if (alChild is string)
                {
                    if (showNodeName)
                        sbJSON.Append("\"" + SafeJSON(childname) + "\": ");
                    string sChild = (string)alChild;
                    // Text and attribute values are trimmed, so their leading and trailing
                    // whitespace is lost.
                    sChild = sChild.Trim();
                    sbJSON.Append("\"" + SafeJSON(sChild) + "\"");
                }
                else
                    XmlToJSONnode(sbJSON, (XmlElement)alChild, showNodeName);
                // This is appended after nested objects too, so they are separated from their
                // siblings the same way as plain values.
                sbJSON.Append(", ");
            }

            // Make a string safe for JSON
            private static string SafeJSON(string sIn)
            {
                StringBuilder sbOut = new StringBuilder(sIn.Length);
                foreach (char ch in sIn)
                {
                    if (Char.IsControl(ch) || ch == '\'')
                    {
                        int ich = (int)ch;
                        sbOut.Append(@"\u" + ich.ToString("x4"));
                        continue;
                    }
                    else if (ch == '\"' || ch == '\\' || ch == '/')
                    {
                        sbOut.Append('\\');
                    }
                    sbOut.Append(ch);
                }
                return sbOut.ToString();
            }
        }
        /// <summary>
        /// Regex.Split with a capturing group keeps each ":", "," and "." as its own piece. Every
        /// piece is trimmed of spaces and a space follows each separator, so "a , b.c" gives "a, b.
        /// c". An empty piece also counts as contained in the separator string and adds a space;
        /// the final Trim removes any spaces left at the ends.
        /// </summary>
        public static string CorrectInterpunction(this string sText)
        {
            string sReturn = string.Empty;
            string sRegtextStart = @"([:,\.])";
            string[] aText = Regex.Split(sText, sRegtextStart);
            string sAlphabet = ":,.";
            foreach (string sTemp in aText)
            {
                string sWord = string.Empty;
                sWord = sTemp.Trim(new char[] { ' ' });
                sReturn += sWord;
                if (sAlphabet.Contains(sWord))
                    sReturn += " ";
            }
            sReturn = sReturn.Trim();
            return sReturn;
        }
        /// <summary>
        /// HttpUtility.UrlDecode turns %xx sequences into characters and '+' into a space.
        /// </summary>
        public static string UrlDecode(this string s) 
        {
            return HttpUtility.UrlDecode(s);
        }

        /// <summary>
        /// Matches only anchors written exactly as &lt;a href="..."&gt;...&lt;/a&gt; with no other
        /// attributes. The lazy groups end each match at the first &lt;/a&gt;, and Singleline lets
        /// a link span lines. Whole matched tags are joined by newlines, and no match gives an
        /// empty string.
        /// </summary>
        public static string ExtractLinks(this string html)
        {
            string sRegPattern = "<a href=\"(.*?)\">(.*?)</a>";
            MatchCollection links = Regex.Matches(html, sRegPattern, RegexOptions.Singleline);
            List<string> aLinks = new List<string>();

            foreach (Match link in links)
            {
                aLinks.Add(link.Value);
            }

            return string.Join(Environment.NewLine, aLinks);
        }

        public static string ExtractLinks2(this string html)
        {
            var mU = new List<string>();
            // Group 1 is the value after href= or src=, taken lazily up to the first '"', ''', '|'
            // or '>', so <img src="a.png"> yields a.png.
            var regexImgSrc = new Regex("(?:href|src)=[\"|']?(.*?)[\"|'|>]+", RegexOptions.Singleline | RegexOptions.CultureInvariant);
            if (regexImgSrc.IsMatch(html))
            {
                foreach (Match m in regexImgSrc.Matches(html))
                {
                    mU.Add(m.Groups[1].Value);
                }
            }
            return string.Join(Environment.NewLine, mU);
        }



        /// <summary>
        /// A Windows Forms RichTextBox parses the RTF, and its Text property returns the plain
        /// text, so this needs the Windows Forms assembly.
        /// </summary>
        public static string RichTextToText(this string s)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = s;
            return rtb.Text;
        }

        public static string RemoveDiacritics(this string s) 
        {
            // FormD splits accented letters into a base letter and combining marks. The marks, of
            // category NonSpacingMark, are dropped and FormC recomposes the rest, so "café" gives
            // "cafe". Letters with no decomposition, such as "ø", stay as they are.
            string sFormD = s.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            for (int ich = 0; ich < sFormD.Length; ich++) 
            {
                UnicodeCategory uc = CharUnicodeInfo.GetUnicodeCategory(sFormD[ich]);
                if (uc != UnicodeCategory.NonSpacingMark) 
                {
                    sb.Append(sFormD[ich]);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }

        public static string Nl2Br(this string s) 
        {
            // CRLF is replaced first so it yields one <br /> rather than two; a lone \r is left
            // unchanged.
            return s.Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        public static string Revert(this string s)
        {
            // Builds the reverse one char at a time, so "abc" gives "cba". Because sValue starts
            // as null, an empty input returns null.
            string sValue = null;

            for(int c = 0; c < s.Length; c++)
            {
                sValue += s[s.Length - c - 1];
            }
            return sValue;
        }

        public static string InsertAt(this string s, int _nIndex, string _sString) 
        {
            StringBuilder sb = new StringBuilder(s);
            // StringBuilder.Insert throws ArgumentOutOfRangeException unless _nIndex lies between
            // 0 and the string's length.
            sb.Insert(_nIndex, _sString);
            s = sb.ToString();
            return s;
        }

        public static string ReplaceAt(this string s, int _nIndex, int _nLength, string _sNewValue)
        {
            // The _nLength characters of s at _nIndex are replaced by the whole of _sNewValue.
            string sOldValue = s.Substring(_nIndex, _nLength);
            // Example: "abcdef".ReplaceAt(1, 2, "Z") keeps Left(1), "a", and Right(6 - 1 - 2),
            // "def", giving "aZdef". Substring throws first if the range does not fit.
            string sText = s;
            string sFirstPart = sText.Left(_nIndex);
            string sSecondPart = sText.Right(s.Length - _nIndex - sOldValue.Length);
            s = sFirstPart.ToString() + _sNewValue + sSecondPart.ToString();
            return s;
        }

        public static string Left(this string s, int nCount)
        {
            // A count longer than the string returns it whole; a negative count throws from
            // Substring.
            if (nCount <= s.Length)
                return s.Substring(0, nCount);
            else
                return s;
        }

        /// <summary>
        /// Joins all but the last value with the separator, then appends the last, so {1, 2, 3}
        /// with "-" gives "1-2-3". With an empty array the loop is skipped and naValues[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string Join(int[] naValues, string sSeparator )
        {
            string sValues = null;
            int nCount = 0;

            for (nCount = 0; nCount < naValues.GetLength(0)-1; nCount++)
            {
                sValues = sValues + naValues[nCount].ToString() + sSeparator;
            }
            sValues += naValues[nCount];

            return sValues;
        }



        public static string GetNumberPart(this string s)
        {
            // Removes all 26 ASCII letters in both cases plus the characters ",.-+@! ", so "Tel
            // 12-34" gives "1234". Any other character, such as other punctuation or an accented
            // letter, is kept.
            string sAlpha = CStaticVars.Consonants.ToLower() + CStaticVars.Vowels.ToLower() + CStaticVars.Consonants.ToUpper() + CStaticVars.Vowels.ToUpper() + ",.-+@! ";
            return Filter(s, sAlpha);
        }

        public static string GetOnlyConsonants(this string s)
        {
            // Removes only lowercase vowels, so uppercase vowels, digits and punctuation stay:
            // "Apple" gives "Appl".
            string sConsonants = Filter(s, CStaticVars.Vowels);
            return sConsonants.ToString();
        }

        public static string GetOnlyVowels(this string s)
        {
            // Removes only lowercase consonants: "Hello!" gives "Heo!".
            string sVowels = Filter(s, CStaticVars.Consonants);
            return sVowels.ToString();
        }

        public static string[] GetWords(this string s, bool bFilterInterpunction)
        {
            // Removes commas, full stops, exclamation marks and question marks before splitting on
            // spaces.
            string sText = Filter(s, ",.!?");
            return GetWords(sText);
        }

        public static string[] GetWords(this string s, WORDS_MODE MODE)
        {
            switch (MODE)
            {
                case WORDS_MODE.INCLUDE_INTERPUNCTION:
                    // Splits on spaces and punctuation, so adjacent separators give empty entries:
                    // "a, b" gives "a", "", "b".
                    return s.Split(new char[] { ' ', ',', '.', ';', ':', '!', '?' });

                default:
                    return s.GetWords();
            }
        }

        public static string[] GetWords(this string s)
        {
            // Splits on single spaces only. Runs of spaces give empty entries, and tabs or
            // newlines stay inside words.
            return s.Split(new char[] { ' ' });
        }

        public static int WordCount(this string s)
        {
            // Counts split pieces, so an empty string counts as one word and each extra space adds
            // an empty one.
            return s.Split(new char[] { ' ' }).GetLength(0);
        }

        public static string GetLastWord(this string s)
        {
            // Returns the text after the last space, or an empty string when s ends with a space.
            string[] saParts = s.Split(new char[] { ' ' });
            return saParts[saParts.GetLength(0) - 1];
        }


        public static int ContainsChars(this string s, char[] chChar)
        {
            // Joins the chars into one string and counts them as the string overload does.
            return ContainsChars(s, string.Join("", chChar));
        }

        public static int ContainsChars(this string s, string sChars)
        {
            int nCount = 0;

            // Counts each character of sChars that occurs anywhere in s, and counts repeats in
            // sChars again: "hello" against "lo z" gives 2.
            for (int nLetter = 0; nLetter < sChars.Length; nLetter++)
            {
                if (s.IndexOf(sChars[nLetter].ToString()) != -1)
                    nCount++;
            }
            return nCount;
        }

        public static string Filter(this string s, string[] saFilter)
        {
            // Each entry is handed to Filter(string), so it acts as a set of characters to remove,
            // not as a substring.
            string sReturn = s;
            for (int c = 0; c < saFilter.GetLength(0); c++)
            {
                sReturn = Filter(sReturn, saFilter[c]);
            }

            return sReturn;
        }

        public static string FilterStrings(this string _sText, params string[] _aFilter)
        {
            string sText = _sText;

            // Removes whole substrings in the given order; an empty filter string makes
            // String.Replace throw ArgumentException.
            foreach (string sToFilter in _aFilter)
            {
                sText = sText.Replace(sToFilter, "");
            }

            return sText;
        }

        public static string Filter(this string s, string sOrigString, string sFilter)
        {
            return Filter(sOrigString, sFilter);
        }

        public static string Filter(this string s, string sFilter)
        {
            string sOrigString = s;
            for (int nLetter = 0; nLetter < sFilter.Length; nLetter++)
            {
                // Each pass removes every occurrence of one filter character, so
                // "banana".Filter("an") gives "b".
                sOrigString = sOrigString.Replace(sFilter[nLetter].ToString(), "");
            }
            return sOrigString;
        }

        /// <summary>
        /// Integer division truncates the result: "abc" against "abxy" gives 2 * 100 / 4 = 50. An
        /// empty _sString throws DivideByZeroException.
        /// </summary>
        public static int PercentCompare2(this string s, string _sString)
        {
            // Percentage of the characters of _sString that also occur in s.
            return ContainsChars(s, _sString) * 100 / _sString.Length;
        }

        /// <summary>
        /// Pad The Left side of the string
        /// </summary>
        /// <param name="_nTotalWidth">How much to pad</param>
        /// <returns>The padded string</returns>
        public static string PadLeft(this string s, int _nTotalWidth)
        {
            // Instance methods take precedence over extension methods, so this calls
            // String.PadLeft rather than recursing; the same holds for the other Pad wrappers.
            s = s.PadLeft(_nTotalWidth);
            return s;
        }

        /// <summary>
        /// Pad The Left side of the string
        /// </summary>
        /// <param name="_nTotalWidth">How much to pad</param>
        /// <param name="_chPadding">The character to add</param>
        /// <returns>The padded string</returns>
        public static string PadLeft(this string s, int _nTotalWidth, char _chPadding)
        {
            s = s.PadLeft(_nTotalWidth, _chPadding);
            return s;
        }

        /// <summary>
        /// Pad The Right side of the string
        /// </summary>
        /// <param name="_nTotalWidth">How much to pad</param>
        /// <returns>The padded string</returns>
        public static string PadRight(this string s, int _nTotalWidth)
        {
            s = s.PadRight(_nTotalWidth);
            return s;
        }

        /// <summary>
        /// Add Linenumbers to a string 
        /// </summary> 
        /// <returns>The Linenumbered string</returns>
        public static string AddLineNumbers(this string s)
        {
            // Splits on Environment.NewLine, numbers every line from 1 and puts a space between
            // number and text, so two lines "a" and "b" become "1 a" and "2 b".
            return AddLineNumbers(s, Environment.NewLine, " ", 1, 0, -1);
        }

        /// <summary>
        /// Add Linenumbers to a string 
        /// </summary>
        /// <param name="_nStart">The startnumber</param>
        /// <returns>The Linenumbered string</returns>
        public static string AddLineNumbers(this string s, int _nStart)
        {
            return AddLineNumbers(s, Environment.NewLine, " ", _nStart, 0, -1);
        }

        public static string AddLineNumbers(this string s, string _regexLineSplitter, string _sNumberLineSplit, int _nStartNumber, int _nFromLine, int _nToLine)
        {
            // _regexLineSplitter is a regex pattern, but the result is always joined with
            // Environment.NewLine, whatever splitter was used.
            string[] saLines = Regex.Split(s, _regexLineSplitter);
            int nLine = _nStartNumber;
            string sLineNumber = string.Empty;

            if (_nToLine <= 0)
                _nToLine = saLines.Length;

            for (int c = _nFromLine; c < _nToLine; c++)
            {
                sLineNumber = saLines[c];
                // The post-increment uses the current number, then advances it for the next line.
                sLineNumber = nLine++ + _sNumberLineSplit + sLineNumber;
                saLines[c] = sLineNumber;
            }

            s = string.Join(Environment.NewLine, saLines);

            return s;
        }

        public static string Beautify(this string s)
        {
            XmlDocument doc = new XmlDocument();
            // No external resources are resolved while loading, and invalid XML throws
            // XmlException.
            doc.XmlResolver = null;
            doc.LoadXml((s));

            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.NewLineChars = "\r\n";
            settings.NewLineHandling = NewLineHandling.Replace;
            // Disposing the writer flushes it into sb, so sb is read only after the using block
            // ends.
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                doc.Save(writer);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Pad The Right side of the string
        /// </summary>
        /// <param name="_nTotalWidth">How much to pad</param>
        /// <param name="_chPadding">The character to add</param>
        /// <returns>The padded string</returns>
        public static string PadRight(this string s, int _nTotalWidth, char _chPadding)
        {
            s = s.PadRight(_nTotalWidth, _chPadding);
            return s;
        }

        public static string Right(this string s, int nCount)
        {
            string sText = s;
            // Returns the last nCount characters. Unlike Left, a count larger than the string
            // throws ArgumentOutOfRangeException.
            return sText.Substring(sText.Length - nCount, nCount);
        }

        public static string ReplaceAt( this string s, int _nIndex, string _sOldValue, string _sNewValue, int _nCount)
        {
            StringBuilder sb = new StringBuilder(s);
            // StringBuilder.Replace looks only inside the _nCount characters starting at _nIndex,
            // so "aaaa".ReplaceAt(1, "a", "b", 2) gives "abba".
            s = sb.Replace(_sOldValue, _sNewValue, _nIndex, _nCount).ToString();
            return s;
        }

        /// <summary>
        /// The case-insensitive search runs on lowered copies, but the result is cut from the
        /// original s, so its case is kept. The end marker is never part of the result: "x[ab]y"
        /// with "[" and "]" gives "[ab" when included and "ab" when not. null is returned when the
        /// computed start or end is -1 or the start is not before the end.
        /// </summary>
        public static string Between(this string s, string sStart, string sEnd, bool bCaseSensitive, bool bInclude, bool bUseStartPos)
        {
            string sText = s;
            if (!bCaseSensitive)
            {
                sText = sText.ToLower();
                sStart = sStart.ToLower();
                sEnd = sEnd.ToLower();
            }

            int nStart = sText.IndexOf(sStart);
            int nEnd = -1;

            if (bUseStartPos == true)
            {
                if (nStart != -1)
                {
                    // With bUseStartPos, the end is searched after the start marker, so an end
                    // marker before the start, or the start marker itself, is skipped.
                    nEnd = sText.IndexOf(sEnd, nStart + sStart.Length);
                }
            }
            else
            {
                nEnd = sText.IndexOf(sEnd);
            }

            if (!bInclude)
            {
                // This adjusts the start by one character, not by the marker length, so
                // exclusion works as intended only for one-character markers.
                nStart++;
            }
            if ((nStart != -1) && (nEnd != -1) && (nStart < nEnd))
            {
                return s.Substring(nStart, Math.Abs(nStart - nEnd));
            }
            else
            {
                return null;
            }
        }

        public static string Between(this string sText, string sFrom, string sTo, bool bInclude = true)
        {
            int start_index = sText.IndexOf(sFrom);
            // The end is the last occurrence of sTo, so the span is as wide as possible: "x[a]b]y"
            // with "[" and "]" gives "[a]b]" when included and "a]b" when not.
            int end_index = sText.LastIndexOf(sTo);
            int len = end_index - start_index;
            
            if (!bInclude)
            {
                start_index += sFrom.Length;
                len -= sFrom.Length + 1;
            }

            // The +1 includes the first character of sTo in the result; with bInclude false, the
            // subtraction removes sFrom and that character. Throws if either marker is missing.
            return sText.Substring(start_index, len+1);
        }

        public static string MID(this string s, int nStart, int nEnd)
        {
            string sText = s;
            // The length is the distance between the two indexes, counted forward from nStart, so
            // "abcdef".MID(1, 4) gives "bcd" and "abcdefgh".MID(4, 1) gives "efg".
            return sText.Substring(nStart, Math.Abs(nStart - nEnd));
        }

        public static string[] FilterEmpty(string[] saStringList)
        {
            ArrayList sRetval = new ArrayList();

            for (int c = 0; c < saStringList.GetLength(0); c++)
            {
                // Drops only null and empty strings and keeps the order of the rest; strings of
                // whitespace stay.
                if ((saStringList[c] != null) && (saStringList[c] != ""))
                    sRetval.Add(saStringList[c]);
            }
            return (string[])sRetval.ToArray(typeof(string));
        }

        public static int Skip(this string s, char chString)
        {
            // Returns the first index from 0 whose character is not chString, or -1 when every
            // character matches or s is empty.
            return Skip(s, chString, 0);
        }

        /// <summary>
        /// Skip characters in a string from the start
        /// </summary>
        /// <param name="s">The string</param>
        /// <param name="sSkip">The characters to skip</param>
        /// <returns>The index right after the last sequential skipped character, Starting from 0</returns>
        public static int Skip(this string s, string sString, string sSkip)
        {
            return Skip(sString, sSkip, 0);
        }

        /// <summary>
        /// Skip characters in a string from an index
        /// </summary>
        /// <param name="s">The string</param>
        /// <param name="chWhiteSpace">The characters to skip</param>
        /// <param name="nIndex">the start index</param>
        /// <returns>The index right after the last sequential skipped character, Starting from 0, -1 if not found the first character</returns>
        public static int Skip(this string s, char[] chWhiteSpace, int nIndex)
        {
            // A -1 start, as returned by an earlier Skip that found nothing, passes straight
            // through as -1.
            if (nIndex == -1)
                return -1;

            string sString = s;
            string sSkip = null;

            for (int nLetter = 0; nLetter < chWhiteSpace.GetLength(0); nLetter++)
                sSkip += chWhiteSpace[nLetter].ToString();

            for (int nLetter = nIndex; nLetter < sString.Length; nLetter++)
            {
                // Example: "  ab" skipping spaces from index 0 returns 2.
                if (sSkip.IndexOf(sString[nLetter]) == -1)
                {
                    return nLetter;
                }
            }

            return -1;
        }

        /// <summary>
        /// Skip characters in a string from an index
        /// </summary>
        /// <param name="sString">The string</param>
        /// <param name="sSkip">The characters to skip</param>
        /// <param name="nIndex">The index to start from</param>
        /// <returns>The next index of a character not in sSkip, -1 if all are skipped/no character found after the skip</returns>
        public static int Skip(string sString, string sSkip, int nIndex)
        {
            if (nIndex == -1)
                return -1;

            for (int nLetter = nIndex; nLetter < sString.Length; nLetter++)
            {
                // Example: Skip("--x-", "-", 0) returns 2, and Skip("---", "-", 0) returns -1.
                if (sSkip.IndexOf(sString[nLetter]) == -1)
                {
                    return nLetter;
                }
            }

            return -1;
        }

        /// <summary>
        /// Skip charcters in a string
        /// </summary>
        /// <param name="sString">The string to search</param>
        /// <param name="chChar">The character to skip</param>
        /// <param name="nIndex">The index to start</param>
        /// <returns>The index of the next character</returns>
        public static int Skip(string sString, char chChar, int nIndex)
        {
            if (nIndex == -1)
                return -1;

            for (int nLetter = nIndex; nLetter < sString.Length; nLetter++)
            {
                if (sString[nLetter] != chChar)
                {
                    return nLetter;
                }
            }

            return -1;
        }


        public static int[] Find(string[] saString, string sFind, bool bCaseSensitive)
        {
            ArrayList Returnval = new ArrayList();
            for (int nLine = 0; nLine < saString.GetLength(0); nLine++)
            {
                // Uses culture-aware comparison and ignores case when bCaseSensitive is false. The
                // indexes of matching lines are returned in order, and a null line throws.
                if (saString[nLine].IndexOf(sFind, bCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    Returnval.Add(nLine);
                }
            }

            return (int[])Returnval.ToArray(typeof(int));
        }

        public static string XmlToJson(this string xml)
        {
            return StringExtension.JSon.XmlToJSON(xml);
        }

        /// <summary>
        /// String already has an instance Replace(string, string), which wins over this extension,
        /// so "x".Replace(a, b) stays a plain replace; this regex version is reached only as
        /// StringExtension.Replace(...).
        /// </summary>
        public static string Replace(this string sText, string sPattern, string sReplacement)
        {
            return Regex.Replace(sText, sPattern, sReplacement);
        }

        /// <summary>
        /// Prefixes insert to each line after the first line starting with startLineMarker, up to
        /// the first line starting with endLineMarker. Marker lines themselves are not prefixed,
        /// because the flags change only after a line is written. If an end-marker line comes
        /// before any start line, nothing is inserted. lineDelimiter is used as a regex for
        /// splitting, and every line, the last included, is followed by it. Example: lines A,
        /// &lt;s&gt;, x, &lt;e&gt;, y with insert "// " give A, &lt;s&gt;, // x, &lt;e&gt;, y.
        /// </summary>
        public static string InsertIntoLines(this string originalText, string startLineMarker, string endLineMarker, string insert, string lineDelimiter = "\r\n")
        {
            string[] aLines = Regex.Split(originalText, lineDelimiter);
            bool bFoundStart = false;
            bool bFoundEnd = false;
            string sNewText = string.Empty;

            for (int c = 0; c < aLines.Length; c++)
            {
                string sLine = aLines[c];

                if (bFoundStart && !bFoundEnd)
                {
                    if (!sLine.StartsWith(startLineMarker) && !sLine.StartsWith(endLineMarker))
                    {
                        sNewText += insert + sLine + lineDelimiter;
                    }
                    else
                    {
                        sNewText += sLine + lineDelimiter;
                    }


                }
                else if (!bFoundStart || bFoundEnd)
                {
                    sNewText += sLine + lineDelimiter;
                }
                else
                {
                    sNewText += sLine + lineDelimiter;
                }

                if (sLine.StartsWith(startLineMarker))
                {
                    bFoundStart = true;
                }
                if (sLine.StartsWith(endLineMarker))
                {
                    bFoundEnd = true;
                }
            }

            return sNewText;
        }


        public static string ReplaceBetween(this string originalText, string sBegin, string sEnd, string sReplacementText)
        {
            // sBegin and sEnd go into the pattern unescaped, so any regex characters in them act
            // as regex. Every span is replaced, and $1 and $3 keep both markers. '.' does not
            // match a newline here, so a span must lie on one line: "a<b>c<d>" with "<", ">", "*"
            // gives "a<*>c<*>".
            string sPattern = string.Format(@"({0})(.*?)({1})", sBegin, sEnd);
            Regex regex = new Regex(sPattern);
            string replacedtext = regex.Replace(originalText, "$1" + sReplacementText + "$3");
            
            return replacedtext;
        }

        /// <summary>
        /// replaces text between start and stop
        /// </summary>
        /// <param name="originalText">the whole text</param>
        /// <param name="start">a start string</param>
        /// <param name="end">an ending string</param>
        /// <param name="pattern">regex pattern, or a simple string!</param>
        /// <param name="replace">what to replace with</param>
        public static string ReplaceBetween(this string originalText, string start, string end, string pattern, string replace)
        {
            // fetch only the text between start and end
            var format = string.Format("{0} * (.*?){1} * ", start, end);
            // The format allows spaces after start and after end, and only the first match is
            // used; pattern is replaced as plain text inside that match only. With no match, Index
            // and Length are 0 and the match text is empty, so the original text comes back
            // unchanged.
            var match = Regex.Match(originalText, format);

            var insert = match.ToString().Replace(pattern, replace);


            string Before = originalText.Substring(0, match.Index);
            string After = originalText.Substring(match.Index + match.Length, originalText.Length - match.Length - match.Index);
            string NewText = Before + insert + After;

            return NewText;
        }

        public static string ReplaceWord(this string originalText, string wordToReplace, string replacement) 
        {
            // Example: replacing "cat" with "dog" in "cat catalog cat" gives "dog catalog dog";
            // the \b boundaries leave "catalog" intact.
            const string pattern = (@"\b{0}\b");
            // The word is escaped, so regex characters in it match themselves.
            var regex = new Regex(string.Format(pattern, Regex.Escape(wordToReplace)));
            return regex.Replace(originalText, replacement);
        }

        /// <summary>
        /// A line-based converter, not a full JSON parser. After each token is put on its own line,
        /// "{" and "[" lines open a child element named after their key, or "Element" and "Square"
        /// when there is none. Closing lines move back to the parent, and "key": "value" lines
        /// become leaf elements. Example: {"a":"1"} gives
        /// &lt;Document&gt;&lt;Element&gt;&lt;a&gt;1&lt;/a&gt;&lt;/Element&gt;&lt;/Document&gt;.
        /// Keys must be valid XML names, or CreateElement throws.
        /// </summary>
        public static XmlDocument JsonToXml(this string json)
        {
            XmlNode node = null;
            XmlNode current = null;

            
            var xdoc = new XmlDocument();
            xdoc.LoadXml("<Document />");
            var root = xdoc.SelectSingleNode("Document");
            current = root;
            // Puts a line break after every comma outside a string value and after every brace,
            // and around closing brackets, so each token lands on its own line.
            json = Regex.Replace(json, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)", ",\r");
            json = json.Replace("{", "{\r");
            json = json.Replace("}", "\r}\r");
            json = json.Replace("[", "[\r");
            json = json.Replace("]", "\r]\r");

            string[] lines = json.Split('\r');
            foreach (string line in lines)
            {
                string sLine = line.Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim();
                if (string.IsNullOrEmpty(sLine.Trim()))
                {
                    continue;
                }

                // '|' binds tighter than '&&', so a closing brace or bracket moves up only while
                // current is below the root; at the root such a line falls through to the later
                // branches.
                if (sLine.IndexOf("}") > -1 | sLine.IndexOf("]") > -1 && !object.ReferenceEquals(current, root))
                {
                    current = current.ParentNode;
                }
                else if (sLine.IndexOf("[") > -1)
                {
                    // For a line such as "items": [ the key becomes the element name items, and a
                    // bare [ becomes "Square".
                    sLine = sLine.Replace(":", "").Replace("[", "").Replace("\"", "").Trim();
                    if (string.IsNullOrEmpty(sLine.Trim()))
                        sLine = "Square";

                    node = xdoc.CreateElement(sLine);
                    current.AppendChild(node);
                    current = node;
                }
                else if (sLine.IndexOf("{") > -1)
                {
                    sLine = sLine.Replace(":", "").Replace("{", "").Replace("\"", "").Trim();
                    if (string.IsNullOrEmpty(sLine.Trim()))
                        sLine = "Element";

                    node = xdoc.CreateElement(sLine);
                    current.AppendChild(node);
                    current = node;
                }
                else
                {
                    int index = sLine.IndexOf(":");
                    if (index > -1)
                    {
                        // Only the first colon splits the line, so colons in the value stay. The
                        // character just before the colon, expected to be the key's closing quote,
                        // is dropped by Substring(0, index - 1), and any remaining quotes are
                        // removed.
                        var leftSide = sLine.Substring(0, index - 1).Replace("\"", "");
                        var rightSide = sLine.Substring(index + 1, sLine.Length - index - 1).Trim();

                        // Strips one leading quote, then a trailing comma, then one trailing
                        // quote, in that order, so "1", gives 1.
                        if (rightSide.StartsWith("\""))
                            rightSide = rightSide.Substring(1, rightSide.Length - 1).Trim();

                        if (rightSide.EndsWith(","))
                            rightSide = rightSide.Substring(0, rightSide.Length - 1).Trim();

                        if (rightSide.EndsWith("\""))
                            rightSide = rightSide.Substring(0, rightSide.Length - 1).Trim();

                        node = xdoc.CreateElement(leftSide);
                        node.InnerText = rightSide;
                        current.AppendChild(node);
                    }
                    else
                    {
                        // A value without a key, such as an array item, becomes an "Element".
                        node = xdoc.CreateElement("Element");
                        node.InnerText = sLine.TrimEnd(',').Trim().Trim('"');
                        current.AppendChild(node);
                    }
                }
            }

            return xdoc;
        }
    }


    public enum WORDS_MODE { INCLUDE_INTERPUNCTION }

}
