/*
 * xUnit tests that pin the expected output of the SearchAndReplace string extensions, the markup
 * converters, the letter-class helpers, the filler-word stripper and the Table parser. Each test
 * feeds a small literal and asserts the exact result, so a change in spacing or line endings in
 * any helper breaks them.
 */
using System.Linq;
using SearchAndReplace;
using Xunit;

namespace Tests
{
    public class SearchAndReplaceTests
    {
        [Fact]
        public void StringHelpersCutAndRevert()
        {
            Assert.Equal("abc", "abcdef".Left(3));
            Assert.Equal("def", "abcdef".Right(3));
            Assert.Equal("fedcba", "abcdef".Revert());
            // The expected "quick" covers indexes 4 to 8, so the second argument acts as an
            // exclusive end index, not a length.
            Assert.Equal("quick", "The quick fox".MID(4, 9));
            Assert.Equal("abcdef", "abef".InsertAt(2, "cd"));
            Assert.Equal("abXYef", "abcdef".ReplaceAt(2, 2, "XY"));
            // A replacement shorter or longer than the two replaced characters shrinks or grows
            // the string.
            Assert.Equal("abXef", "abcdef".ReplaceAt(2, 2, "X"));
            Assert.Equal("abXYZef", "abcdef".ReplaceAt(2, 2, "XYZ"));
            Assert.Equal("(bc)", "a(bc)d".Between("(", ")"));
        }

        [Fact]
        public void BetweenWithoutMarkersGivesTheInnerText()
        {
            // These flag combinations are expected to drop the markers, including the case where
            // both markers are the same quote character.
            Assert.Equal("bc", "a(bc)d".Between("(", ")", true, false, true));
            Assert.Equal("ab", "x<<ab>>y".Between("<<", ">>", false));
            Assert.Equal("b", "a'b'c".Between("'", "'", true, false, true));
        }

        [Fact]
        public void SkipAndPercentCompareReturn()
        {
            // Skip returns the index of the first character that differs, or -1 when every
            // character matches.
            Assert.Equal(3, "   x".Skip(' '));
            Assert.Equal(-1, "---".Skip('-'));
            // The letters of "low" occur in the text even though "low" is not a substring. Only h
            // of "hz" occurs, so one of two characters gives 50.
            Assert.Equal(100, "hello world".PercentCompare2("low"));
            Assert.Equal(50, "hello".PercentCompare2("hz"));
        }

        [Fact]
        public void FilterWordsAndFind()
        {
            string sText = "The quick fox, jumps.";
            Assert.Equal("Th qck fx, jmps.", sText.Filter("aeiou"));
            Assert.Equal(new[] { "The", "quick", "fox", "jumps" }, sText.GetWords(true));
            Assert.Equal(4, sText.WordCount());
            // "bone" matches because it contains "one", and the flag makes the match
            // case-sensitive, so "One" alone gives an empty result.
            Assert.Equal(new[] { 0, 2 }, StringExtension.Find(new[] { "one", "two", "bone" }, "one", true));
            Assert.Equal(new[] { 0, 2 }, StringExtension.Find(new[] { "One", "two", "bONE" }, "one", false));
            Assert.Empty(StringExtension.Find(new[] { "One" }, "one", true));
        }

        [Fact]
        public void TextEditingHelpers()
        {
            // The expected text is converted to Environment.NewLine, so the output lines are
            // joined with the platform separator.
            Assert.Equal("1: a\r\n2: b".Replace("\r\n", System.Environment.NewLine), "a\nb".AddLineNumbers("\n", ": ", 1, 0, -1));
            Assert.Equal("a<br />b<br />c", "a\r\nb\nc".Nl2Br());
            Assert.Equal("Hallo, Welt. Gut", "Hallo ,Welt.Gut".CorrectInterpunction());
            Assert.Equal("Creme brulee", "Crème brûlée".RemoveDiacritics());
            Assert.Equal("<b>x</b>-<b>x</b>", "<b>1</b>-<b>2</b>".ReplaceBetween("<b>", "</b>", "x"));
            // Only whole words are replaced, so "concat" stays intact.
            Assert.Equal("dog concat dog", "cat concat cat".ReplaceWord("cat", "dog"));
            // The dot is taken literally, so "a-b" is not treated as a match.
            Assert.Equal("x a-b", "a.b a-b".ReplaceWord("a.b", "x"));
            // Only lines between the two markers get the prefix, and every output line ends with
            // CRLF.
            Assert.Equal("#s\r\n// b\r\n#e\r\n", "#s\r\nb\r\n#e".InsertIntoLines("#s", "#e", "// "));
        }

        [Fact]
        public void MarkupHelpers()
        {
            Assert.Equal("a b&c", "a%20b%26c".UrlDecode());
            string sHtml = "<a href=\"http://x.org/a\">A</a> <img src='b.png'>";
            Assert.Equal("<a href=\"http://x.org/a\">A</a>", sHtml.ExtractLinks());
            Assert.Equal("http://x.org/a\r\nb.png".Replace("\r\n", System.Environment.NewLine), sHtml.ExtractLinks2());
            string sXml = "<root id=\"1\"><item>a</item><item>b</item></root>";
            Assert.Equal("{ \"root\": {\"id\": \"1\",  \"item\": [ \"a\", \"b\" ] }}", sXml.XmlToJson());
            Assert.Equal("{ \"root\": { }}", "<root/>".XmlToJson());
            Assert.Equal("<Document><Element><id>1</id><name>n</name></Element></Document>", "{\"id\": \"1\", \"name\": \"n\"}".JsonToXml().OuterXml);
            // The comma inside the quoted value must not split it into two elements.
            Assert.Equal("<Document><Element><id>1, 2</id><name>n</name></Element></Document>", "{\"id\": \"1, 2\", \"name\": \"n\"}".JsonToXml().OuterXml);
            // Array items become nested Element nodes whether they are numbers or strings.
            Assert.Equal("<Document><Element><ids><Element>1</Element><Element>a</Element></ids></Element></Document>", "{\"ids\": [1, \"a\"]}".JsonToXml().OuterXml);
            Assert.Contains("\r\n  <item>a</item>", sXml.Beautify());
        }

        [Fact]
        public void RichTextToTextNeedsDisplay()
        {
            Assert.Equal("Hello bold world", @"{\rtf1\ansi Hello {\b bold} world}".RichTextToText());
        }

        [Fact]
        public void LetterClasses()
        {
            Assert.True(CStaticVars.IsVowel('e'));
            Assert.False(CStaticVars.IsConsonant('e'));
            Assert.Equal("dctn", "education".GetOnlyConsonants());
        }

        [Fact]
        public void MetaClassStripsFillerWords()
        {
            SearchAndReplaceMetaClass meta = new SearchAndReplaceMetaClass();
            // Filler words are removed without regard to case, but the surrounding spaces are
            // kept. Values then returns the same last result.
            Assert.Equal("  cat,  dog", meta.SearchAndReplace("That's THE cat, this dog"));
            Assert.Equal("  cat,  dog", meta.Values());
        }

        [Fact]
        public void MetaClassKeepsWordsThatOnlyContainAFillerWord()
        {
            // "Other" and "theme" contain "the" but are kept because only whole words are
            // stripped.
            Assert.Equal("other  theme", new SearchAndReplaceMetaClass().SearchAndReplace("Other this theme"));
        }

        [Fact]
        public void TableSplitsRowsAndColumns()
        {
            // Cells are trimmed ("bob " becomes "bob") and the trailing newline adds no row. The
            // header counts as a row, and row and column indexes are zero-based.
            Table table = new Table("name, age\nann, 31\nbob , 42\n");
            Assert.Equal(3, table.Rows);
            Assert.Equal(2, table.Columns);
            Assert.Equal(new[] { "age", "31", "42" }, table.GetColumnValues(1));
            Assert.Equal(new[] { "bob", "42" }, table.GetRowValues(2));
        }
    }
}
