/*
 * Splits text into rows on a row delimiter and each row into trimmed values on a value delimiter.
 * Each non-empty line is stored as a Row, and values are read back by row or by column.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SearchAndReplace
{
    public class Table : List<Row>
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Table(string) parses with "," and
        /// "\n". Parse is called only from that constructor, so setting the properties afterwards
        /// does not re-parse.
        /// </summary>
        private string rowDelimiter = "\n";
        private string valueDelimiter = ",";
        private bool trim = true;
        private char[] trimChars = { ' ' };

        public Table()
        {
        }

        public Table(string text)
        {
            Parse(text, valueDelimiter, rowDelimiter);
        }

        public string RowDelimiter { get { return rowDelimiter; } set { rowDelimiter = value; } }
        public string ValueDelimiter { get { return valueDelimiter; } set { valueDelimiter = value; } }

        private void Parse(
            string text,
            string valueDelimiter = ";",
            string rowDelimiter = "\n")
        {
            string[] aRows;

            // Both delimiters are regex patterns, so a delimiter such as "|" must be escaped.
            aRows = Regex.Split(text, rowDelimiter);

            foreach (string sRow in aRows)
            {
                // Empty lines are skipped. Only spaces are trimmed, so CRLF input leaves \r on the
                // last value of each row.
                if (!string.IsNullOrEmpty(sRow))
                {
                    string[] sValues;
                    List<string> sRows;

                    sValues = Regex.Split(sRow, valueDelimiter);
                    sRows = new List<string>();
                    if (trim)
                    {
                        for(int c = 0; c < sValues.Length; c+=1)
                        {
                            sValues[c] = sValues[c].Trim(trimChars);
                        }
                    }

                    sRows.AddRange(sValues);

                    Row r = new Row();
                    r.AddRange(sRows);

                    this.Add(r);
                }
            }
        }


        /// <summary>
        /// Gives the first row's count. An empty table throws ArgumentOutOfRangeException, and
        /// later rows may have other lengths.
        /// </summary>
        public int Columns
        {
            get
            {
                return (this[0].Count);
            }
        }

        public int Rows
        {
            get
            {
                return (this.Count);
            }
        }

        public List<string> GetColumnValues(int index)
        {
            List<string> sValues;
            int nRows;

            sValues = new List<string>();
            nRows = this.Rows;

            for (int row = 0; row < nRows; row++)
            {
                // Throws ArgumentOutOfRangeException if any row has fewer than index + 1 values.
                sValues.Add(this[row][index]);
            }

            return (sValues);
        }

        public List<string> GetRowValues(int index)
        {
            // Returns the Row held by the table, so changes to it change the table.
            return (this[index]);
        }
    }
}
