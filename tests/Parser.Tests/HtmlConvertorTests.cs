/*
 * Checks the HTML-to-text conversion. A p or div becomes its text followed by <br />, and entities
 * are kept as written. A top-level table becomes a <pre> block with padded columns.
 */
using System.Text;
using HtmlConvertor;
using Xunit;

namespace Parser.Tests
{
    public class HtmlConvertorTests
    {
        [Fact]
        public void ParagraphsAndTopLevelTables()
        {
            Convertor convertor = new Convertor();

            Assert.Equal("Hello &amp; welcome<br />Second<br />",
                convertor.ConvertHtmlToTxt(new StringBuilder("<p>Hello &amp; welcome</p><div>Second</div>")).ToString());
            // Each column is padded to its longest cell plus two spaces, and each row ends in
            // \r\n. "abcde" makes the first column 7 wide, so "ab" gets five spaces. "yy" makes
            // the second column 4 wide, and an empty cell becomes four spaces.
            Assert.Equal("<pre>ab     x   \r\nabcde  yy  \r\n</pre>",
                convertor.ConvertHtmlToTxt(new StringBuilder("<table><tr><td>ab</td><td>x</td></tr><tr><td>abcde</td><td>yy</td></tr></table>")).ToString());
            Assert.Equal("<pre>ab  x   \r\n    yy  \r\n</pre>",
                convertor.ConvertHtmlToTxt(new StringBuilder("<table><tr><td>ab</td><td>x</td></tr><tr><td></td><td>yy</td></tr></table>")).ToString());
            StringBuilder empty = new StringBuilder();
            // Empty input is expected to come back as the very same StringBuilder instance.
            Assert.Same(empty, convertor.ConvertHtmlToTxt(empty));
        }
    }
}
