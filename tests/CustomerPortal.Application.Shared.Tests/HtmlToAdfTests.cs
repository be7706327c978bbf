/*
 * Tests HtmlToAdf.ConvertHtmlToAdf, which parses an HTML string into ADF nodes. Each result is
 * wrapped in a JArray and compared as compact JSON with the expected ADF. Links that point at the
 * portal are rewritten to the issue tracker, so the constructor sets both static URLs first.
 */
using CustomerPortal.Application.Shared.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CustomerPortal.Application.Shared.Tests
{
    public class HtmlToAdfTests
    {
        /// <summary>
        /// These statics are set again for each test instance, because the link rewrite reads
        /// FrontEndUrl and BackendUrl.
        /// </summary>
        public HtmlToAdfTests()
        {
            HtmlToAdf.FrontEndUrl = "https://portal.example/";
            HtmlToAdf.BackendUrl = "https://issue-tracker.example/";
        }

        /// <summary>
        /// Formatting.None gives compact JSON, so a plain string comparison also checks property
        /// and node order.
        /// </summary>
        private static string Convert(string html) =>
            new JArray(HtmlToAdf.ConvertHtmlToAdf(html)).ToString(Formatting.None);

        [Fact]
        public void ConvertsParagraphsListsHeadingsAndCode()
        {
            // The link points at the portal's Kanban page, which the converter maps back to an
            // issue key.
            var html = "<p>Go <strong>now</strong> to <a href=\"https://portal.example/Kanban?selectedIssue=CP-3\">CP-3</a><br>" +
                       "<span style=\"color: rgb(255, 0, 16)\">red</span></p><ol><li>a</li><li>b</li></ol>" +
                       "<h2>Ti<em>tle</em></h2><pre class=\"language-csharp\">var x;</pre>";

            // Kanban?selectedIssue=CP-3 becomes BackendUrl + "browse/CP-3" with an empty title.
            // <br> becomes hardBreak, and rgb(255, 0, 16) becomes "#FF0010" in uppercase hex. Each
            // <li> text is wrapped in a paragraph. The heading's <em> mark is dropped and its text
            // merged into "Title". The language-csharp class gives the language "csharp".
            var expected = JArray.Parse("""
                [{"type":"paragraph","content":[{"type":"text","text":"Go "},{"type":"text","text":"now","marks":[{"type":"strong"}]},
                  {"type":"text","text":" to "},
                  {"type":"text","text":"CP-3","marks":[{"type":"link","attrs":{"href":"https://issue-tracker.example/browse/CP-3","title":""}}]},
                  {"type":"hardBreak"},{"type":"text","text":"red","marks":[{"type":"textColor","attrs":{"color":"#FF0010"}}]}]},
                 {"type":"orderedList","attrs":{"order":1},"content":[
                  {"type":"listItem","content":[{"type":"paragraph","content":[{"type":"text","text":"a"}]}]},
                  {"type":"listItem","content":[{"type":"paragraph","content":[{"type":"text","text":"b"}]}]}]},
                 {"type":"heading","attrs":{"level":2},"content":[{"type":"text","text":"Title"}]},
                 {"type":"codeBlock","attrs":{"language":"csharp"},"content":[{"type":"text","text":"var x;"}]}]
                """);

            Assert.Equal(expected.ToString(Formatting.None), Convert(html));
        }

        [Fact]
        public void ReadsSpanStylesByPropertyAndPreWithoutAttributes()
        {
            // Style properties are read one by one in order. underline and then rgb(1, 2, 3) give
            // two marks, while font-weight bold adds no strong mark. A named colour and
            // background-color add no mark. A bare <pre> gets language "".
            Assert.Equal(
                """[{"type":"paragraph","content":[{"type":"text","text":"u","marks":[{"type":"underline"},{"type":"textColor","attrs":{"color":"#010203"}}]},""" +
                """{"type":"text","text":"b","marks":[{"type":"textColor","attrs":{"color":"#0A0B0C"}}]},{"type":"text","text":"n"},{"type":"text","text":"g"}]},""" +
                """{"type":"codeBlock","attrs":{"language":""},"content":[{"type":"text","text":"x"}]}]""",
                Convert("<p><span style=\"text-decoration: underline; color: rgb(1, 2, 3)\">u</span>" +
                        "<span style=\"color: rgb(10, 11, 12); font-weight: bold\">b</span><span style=\"color: red\">n</span>" +
                        "<span style=\"background-color: rgb(1, 2, 3)\">g</span></p><pre>x</pre>"));
        }

        [Fact]
        public void DecodesEntitiesInTextAndLinks()
        {
            // Entities in text nodes are decoded: &amp; becomes "&" and &lt; becomes "<".
            Assert.Equal("""[{"type":"paragraph","content":[{"type":"text","text":"Tom & Jerry <3"}]}]""",
                Convert("<p>Tom &amp; Jerry &lt;3</p>"));
            // Entities are decoded in href and title attributes as well.
            Assert.Equal(
                """[{"type":"paragraph","content":[{"type":"text","text":"q","marks":[{"type":"link","attrs":{"href":"https://ex.com/?a=1&b=2","title":"A & B"}}]}]}]""",
                Convert("<p><a href=\"https://ex.com/?a=1&amp;b=2\" title=\"A &amp; B\">q</a></p>"));
        }
    }
}
