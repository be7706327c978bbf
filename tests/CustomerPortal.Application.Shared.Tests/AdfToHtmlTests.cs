/*
 * Tests for AdfToHtml.ConvertAdfToHtml, which turns a JArray of Jira ADF nodes into one HTML
 * string. Each test builds the ADF with JArray.Parse and compares the whole output string. The
 * tests cover marks, escaping, lists, tables, media images and link rewriting. Link and image URLs
 * are built from the static FrontEndUrl, so the constructor sets it before each test.
 */
using CustomerPortal.Application.Shared.Extensions;
using Newtonsoft.Json.Linq;

namespace CustomerPortal.Application.Shared.Tests
{
    public class AdfToHtmlTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so FrontEndUrl is set again before each
        /// one; the expected image src and portal links are built from it.
        /// </summary>
        public AdfToHtmlTests()
        {
            AdfToHtml.FrontEndUrl = "https://portal.example/";
        }

        [Fact]
        public void ConvertsParagraphsListsAndTables()
        {
            // The strong mark wraps only "Hi ", "a<b" must come out escaped, and the textColor
            // mark carries a lowercase hex colour.
            var adf = JArray.Parse("""
                [{"type":"paragraph","content":[{"type":"text","text":"Hi ","marks":[{"type":"strong"}]},{"type":"text","text":"a<b"},
                  {"type":"hardBreak"},{"type":"text","text":"red","marks":[{"type":"textColor","attrs":{"color":"#ff0000"}}]}]},
                 {"type":"bulletList","content":[
                  {"type":"listItem","content":[{"type":"paragraph","content":[{"type":"text","text":"one"}]}]},
                  {"type":"listItem","content":[{"type":"paragraph","content":[{"type":"text","text":"two"}]}]}]},
                 {"type":"table","content":[
                  {"type":"tableRow","content":[{"type":"tableHeader","content":[{"type":"paragraph","content":[{"type":"text","text":"H"},{"type":"text","text":"2"}]}]},
                   {"type":"tableHeader","content":[{"type":"paragraph","content":[{"type":"text","text":"I"}]}]}]},
                  {"type":"tableRow","content":[{"type":"tableCell","content":[{"type":"paragraph","content":[]}]},
                   {"type":"tableCell","content":[{"type":"paragraph","content":[{"type":"text","text":"v"},{"type":"text","text":"w"}]}]}]}]}]
                """);

            // List item paragraphs keep their <p>, but table cell paragraphs are unwrapped and
            // their text nodes joined: "H" and "2" give <th>H2</th>. The first row holds only
            // headers, so it becomes the thead. The empty paragraph gives an empty <td>.
            Assert.Equal(
                "<p><strong>Hi </strong>a&lt;b<br/><span style=\"color: #ff0000\">red</span></p>" +
                "<ul class=\"jiraList jiraList--unordered\"><li><p>one</p></li><li><p>two</p></li></ul>" +
                "<table class=\"JiraTable\"><thead><tr><th>H2</th><th>I</th></tr></thead><tbody><tr><td></td><td>vw</td></tr></tbody></table>",
                AdfToHtml.ConvertAdfToHtml(adf));
            // Only the start of the src is checked, which is FrontEndUrl followed by
            // "images/svg/"; the rest of the img tag is not asserted.
            Assert.Contains("src=\"https://portal.example/images/svg/",
                AdfToHtml.ConvertAdfToHtml(JArray.Parse("""[{"type":"mediaSingle","content":[{"type":"media"}]}]""")));
        }

        [Fact]
        public void PutsRowsOfATableWithoutHeaderInTheBody()
        {
            // The first row has only tableCell nodes and the second mixes a header with a cell.
            var adf = JArray.Parse("""
                [{"type":"table","content":[
                  {"type":"tableRow","content":[{"type":"tableCell","content":[{"type":"paragraph","content":[{"type":"text","text":"c1"}]}]}]},
                  {"type":"tableRow","content":[{"type":"tableHeader","content":[{"type":"paragraph","content":[{"type":"text","text":"h2"}]}]},
                   {"type":"tableCell","content":[{"type":"paragraph","content":[{"type":"text","text":"c2"}]}]}]}]}]
                """);

            // Because the first row is not a header row, thead stays an empty <tr></tr> and both
            // rows go to tbody; the later header cell still renders as <th> inside tbody.
            Assert.Equal(
                "<table class=\"JiraTable\"><thead><tr></tr></thead><tbody><tr><td>c1</td></tr><tr><th>h2</th><td>c2</td></tr></tbody></table>",
                AdfToHtml.ConvertAdfToHtml(adf));
        }

        [Fact]
        public void RewritesJiraBrowseLinksAndDropsOtherSchemes()
        {
            // One link points at a browse URL for an issue key and one uses a javascript: scheme.
            var adf = JArray.Parse("""
                [{"type":"paragraph","content":[
                  {"type":"text","text":"CP-7","marks":[{"type":"link","attrs":{"href":"https://acme.atlassian.net/browse/CP-7"}}]},
                  {"type":"text","text":"bad","marks":[{"type":"link","attrs":{"href":"javascript:alert(1)"}}]}]}]
                """);

            // The browse URL for CP-7 becomes FrontEndUrl + "Kanban?selectedIssue=CP-7", used as
            // both href and title.
            var portalLink = "https://portal.example/Kanban?selectedIssue=CP-7";
            // The javascript: link gets no anchor at all, so only its text "bad" is emitted.
            Assert.Equal(
                $"<p><a class=\"JiraLink\" target=\"_blank\" href=\"{portalLink}\" title=\"{portalLink}\">CP-7</a>bad</p>",
                AdfToHtml.ConvertAdfToHtml(adf));
        }
    }
}
