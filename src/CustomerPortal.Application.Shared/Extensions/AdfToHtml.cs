/*
 * Turns a JSON array of typed rich-text nodes into one HTML string. The node types handled are
 * paragraphs, lists, tables, cards and media. ConvertAdfToHtml walks the top-level nodes and hands
 * each one to a helper: ProcessInline for paragraph children, ProcessListItems (which calls back
 * into ConvertAdfToHtml for each item), ProcessTable with its row, header and cell helpers, and
 * ProcessMedia. User text is HTML-encoded, and every emitted link first goes through EncodeHref,
 * which rejects explicit schemes other than http, https and mailto. The static FrontEndUrl is
 * shared by all calls and prefixes rewritten issue links and the media placeholder image, so it
 * must be set before converting.
 */
using System.Net;
using Newtonsoft.Json.Linq;

namespace CustomerPortal.Application.Shared.Extensions;

public static class AdfToHtml
{
    /// <summary>
    /// Process-wide mutable setting, so assigning it affects every later conversion. It is
    /// concatenated directly before "Kanban?..." and "images/...", so any separating slash must
    /// already be at its end.
    /// </summary>
    public static string FrontEndUrl { get; set; }

    /// <summary>
    /// Returns one HTML fragment for the node array. It is called for the whole document and again
    /// for the content of each list item, so nested lists render inside their &lt;li&gt;.
    /// </summary>
    public static string ConvertAdfToHtml(JArray adfContent)
    {
        var htmlStringParts = new List<string>();

        // A null array yields an empty string rather than throwing.
        if (adfContent == null)
            return string.Join("", htmlStringParts);

        foreach (var node in adfContent)
        {
            var nodeType = node["type"]?.ToString();
            var nodeContent = node["content"];

            // Container types render as an empty string when their content is missing or empty.
            // Any type not listed, including a node with no type, becomes a single <br/>.
            string processedNode= nodeType switch
            {
                "paragraph" => nodeContent != null && nodeContent.Any() ? $"<p>{ProcessInline(nodeContent)}</p>" : "",
                "bulletList" => nodeContent != null && nodeContent.Any() ? $"<ul class=\"jiraList jiraList--unordered\">{ProcessListItems(nodeContent)}</ul>" : "",
                "orderedList" => nodeContent != null && nodeContent.Any() ? $"<ol class=\"jiraList jiraList--ordered\">{ProcessListItems(nodeContent)}</ol>" : "",
                "table" => nodeContent != null && nodeContent.Any() ? ProcessTable(nodeContent) : "",
                "embedCard" => node["attrs"]?["url"] is { } url && !string.IsNullOrEmpty((string)url) && EncodeHref((string)url) is { } embedHref ? $"<p><a class=\"JiraLink\" href=\"{embedHref}\" target=\"_blank\">Medialänk</a></p>" : "",
                "mediaGroup" or "mediaSingle" => nodeContent != null && nodeContent.Any() ? $"<p>{ProcessMedia(nodeContent)}</p>" : "",
                _ => "<br/>",
            };

            // Drops paragraphs whose children all rendered to nothing, for example only media or
            // bracketed text. Other empty strings are still added but contribute nothing to the
            // join.
            if (processedNode != "<p></p>")
            {
                htmlStringParts.Add(processedNode);
            }
        }

        return string.Join("", htmlStringParts);
    }

    /// <summary>
    /// Renders the children of one paragraph in order and concatenates them. Children without a
    /// type are skipped, and unknown types add an empty string.
    /// </summary>
    private static string ProcessInline(JToken inlineContent)
    {
        var htmlStringParts = new List<string>();

        foreach (var child in inlineContent)
        {
            if (child["type"] != null)
            {
                var type = (string)child["type"];
                var text = (string)child["text"];
                switch (type)
                {
                    // Inline media is skipped; media only appears through the top-level media
                    // blocks.
                    case "media":
                        continue;
                    // Card links show the final URL as both href and text. URLs containing the
                    // browse path or ?selectedIssue are rewritten to the portal's Kanban view with
                    // that issue selected.
                    case "inlineCard" or "embedCard":
                        string? url = child["attrs"]?["url"]?.ToString();
                        
                        if (url?.Contains("atlassian.net/browse/") is true)
                        {
                            // Takes the last path segment and cuts anything after '|'. A URL
                            // ending in /browse/ABC-12|x yields ABC-12, giving
                            // {FrontEndUrl}Kanban?selectedIssue=ABC-12.
                            string? issue = url.Split('/').Last().Split('|').First();
                            url = $"{FrontEndUrl}Kanban?selectedIssue=" + issue;
                        }
                        else if (url?.Contains("?selectedIssue") is true)
                        {
                            // Here the issue key is whatever follows the last '=', again cut at
                            // '|', so ...?selectedIssue=ABC-7 yields ABC-7.
                            string? issue = url.Split('=').Last().Split('|').First();
                            url = $"{FrontEndUrl}Kanban?selectedIssue=" + issue;
                        }
                        
                        // A card without attrs.url is dropped entirely.
                        if (url is null)
                            continue;

                        // A rejected scheme returns null and the card is dropped. An accepted URL
                        // comes back HTML-encoded for use both in the attribute and as link text.
                        url = EncodeHref(url);

                        if (url is null)
                            continue;
                        
                        text = $"<a class=\"JiraLink\" target=\"_blank\" href=\"{url}\">{url}</a>";
                        htmlStringParts.Add(text);
                        continue;
                    case "text":
                        // Text wholly enclosed in square brackets, such as "[x]", is left out of
                        // the output.
                        if (text.StartsWith("[") && text.EndsWith("]"))
                        {
                            continue;
                        }

                        // Encoding happens before any mark wraps the text, so the user's text is
                        // escaped but the tags added below are not.
                        text = WebUtility.HtmlEncode(text);

                        if (child["marks"] is not null)
                        {
                            // Marks are applied in array order, each wrapping the result so far:
                            // marks [strong, em] give <em><strong>t</strong></em>. Unknown mark
                            // types leave the text unchanged.
                            foreach (var mark in child["marks"] ?? new JArray())
                            {
                                var markType = (string)mark["type"];

                                switch (markType)
                                {
                                    case "code":
                                        text = $"<code>{text}</code>";
                                        break;
                                    case "em":
                                        text = $"<em>{text}</em>";
                                        break;
                                    // Browse and selectedIssue hrefs are rewritten as for cards.
                                    // If the href is missing or rejected, continue moves on to the
                                    // next mark and the text stays unlinked.
                                    case "link":
                                        string? href = mark["attrs"]?["href"]?.ToString();
                                        string? textTitle = mark["attrs"]?["title"]?.ToString();

                                        if (href?.Contains("atlassian.net/browse/") is true)
                                        {
                                            string? issue = href.Split('/').Last()
                                                .Split('|')
                                                .First();
                                            href = $"{FrontEndUrl}Kanban?selectedIssue=" + issue;
                                        }
                                        else if (href?.Contains("?selectedIssue") is true)
                                        {
                                            string? issue = href.Split('=').Last().Split('|')
                                                .First();
                                            href = $"{FrontEndUrl}Kanban?selectedIssue=" + issue;
                                        }

                                        if (href is null)
                                            continue;

                                        href = EncodeHref(href);

                                        if (href is null)
                                            continue;

                                        // When the mark has no title, the title attribute falls
                                        // back to the already-encoded href.
                                        textTitle = textTitle is null ? null : WebUtility.HtmlEncode(textTitle);

                                        text = $"<a class=\"JiraLink\" target=\"_blank\" href=\"{href}\" title=\"{textTitle ?? href}\">{text ?? href}</a>";
                                        break;
                                    case "strike":
                                        text = $"<s>{text}</s>";
                                        break;
                                    case "strong":
                                        text = $"<strong>{text}</strong>";
                                        break;
                                    case "subsup":
                                        string? subsup = mark["attrs"]?["type"]?.ToString();

                                        // Only "sub" and "sup" are used as tag names; any other
                                        // value leaves the text unwrapped.
                                        if (subsup is not ("sub" or "sup"))
                                            continue;

                                        text = $"<{subsup}>{text}</{subsup}>";
                                        break;
                                    case "textColor":
                                        string? color = mark["attrs"]?["color"]?.ToString();

                                        // A textColor mark without a color is ignored, and the
                                        // color is HTML-encoded before it goes into the style
                                        // attribute.
                                        if (color is null)
                                            continue;

                                        text = $"<span style=\"color: {WebUtility.HtmlEncode(color)}\">{text}</span>";
                                        break;
                                    case "underline":
                                        text = $"<span style=\"text-decoration: underline\">{text}</span>";
                                        break;
                                }
                            }
                        }

                        // Newlines become <br/> after all wrapping, so a line break inside a
                        // marked run stays inside its tags.
                        text = text.Replace("\n", "<br/>");
                        htmlStringParts.Add(text ?? "");
                        continue;
                    // Hard breaks emit <br/>; one at the very start of the paragraph is removed
                    // below.
                    case "hardBreak":
                        htmlStringParts.Add("<br/>");
                        continue;
                }
                
                // Reached only for typed children of an unhandled type, because every handled case
                // ends in continue; the empty string adds no HTML.
                htmlStringParts.Add("");
            }
        }

        // Only a single leading <br/> is removed; a second consecutive hard break stays.
        if (htmlStringParts.Count > 0 && htmlStringParts[0] == "<br/>")
        {
            // If the first element is "<br/>", remove it
            htmlStringParts.RemoveAt(0);
        }

        return string.Join("", htmlStringParts);
    }

    /// <summary>
    /// Each item's content is converted with ConvertAdfToHtml, so an item may hold paragraphs,
    /// nested lists or tables. Items without content are omitted rather than rendered as an empty
    /// &lt;li&gt;.
    /// </summary>
    private static string ProcessListItems(JToken listItems)
    {
        var listItemsHtml = new List<string>();

        foreach (var item in listItems)
        {

            var content = item["content"];

            if (content is not null)
            {
                var nestedHtml = ConvertAdfToHtml((JArray)content);
                listItemsHtml.Add($"<li>{nestedHtml}</li>");
            }
        }
        
        return string.Join("", listItemsHtml);
    }

    /// <summary>
    /// The first row becomes &lt;thead&gt; only when every cell in it is a tableHeader and no
    /// header has been taken yet. Every other row goes to &lt;tbody&gt;, including later all-header
    /// rows. Non-row children are ignored.
    /// </summary>
    private static string ProcessTable(JToken tableContent)
    {
        var rowsHtml = new List<string>();
        var headerHtml = new List<string>();

        foreach (var row in tableContent)
        {
            var nodeType = row["type"]?.ToString();

            if (nodeType == "tableRow")
            {
                var rowContent = row["content"];
                
                if (rowContent is not null)
                {
                    if (headerHtml.Count == 0 && rowContent.All(cell => cell["type"]?.ToString() == "tableHeader"))
                    {
                        foreach (var header in rowContent)
                        {
                            if (header["type"]?.ToString() == "tableHeader")
                            {
                                var headerContent = header["content"];
                                
                                if (headerContent is not null)
                                {
                                    var processedHeader = ProcessTableHeader(headerContent);
                                    headerHtml.Add(processedHeader);
                                }
                            }
                        }
                    }
                    else
                    {
                        var processedRow = ProcessTableRow(rowContent);
                        rowsHtml.Add(processedRow);
                    }
                }
            }
        }
        
        // The <thead> with an empty <tr> is emitted even when no header row was found.
        var headerHtmlString = $"<thead><tr>{string.Join("", headerHtml)}</tr></thead>";
        var rowsHtmlString = $"<tbody>{string.Join("", rowsHtml)}</tbody>";
        var tableHtml = $"<table class=\"JiraTable\">{headerHtmlString}{rowsHtmlString}</table>";
        
        return tableHtml;
    }

    /// <summary>
    /// Renders one body row, keeping header cells as &lt;th&gt; and data cells as &lt;td&gt; in
    /// their original order. Cells of other types, or without content, add nothing.
    /// </summary>
    private static string ProcessTableRow(JToken rowContent)
    {
        var cellsHtml = new List<string>();

        foreach (var cell in rowContent)
        {
            if (cell["type"]?.ToString() == "tableHeader")
            {
                var nodeContent = cell["content"];

                if (nodeContent is not null)
                {
                    var headerHtml = ProcessTableHeader(nodeContent);
                    cellsHtml.Add(headerHtml);
                }
            }
            else if (cell["type"]?.ToString() == "tableCell")
            {
                var cellContent = cell["content"];

                if (cellContent is not null)
                {
                    var cellHtml = ProcessTableCell(cellContent);
                    cellsHtml.Add(cellHtml);
                }
            }
        }

        var rowHtml = $"<tr>{string.Join("", cellsHtml)}</tr>";
        
        return rowHtml;
    }
    
    /// <summary>
    /// Flattens a header cell to plain text by keeping only text nodes directly inside paragraphs,
    /// HTML-encoded and joined with no separator. Marks, links and breaks are lost, and two
    /// paragraphs "a" and "b" become "ab".
    /// </summary>
    private static string ProcessTableHeader(JToken headerContent)
    {
        var cellsHtmlParts = new List<string>();

        foreach (var cell in headerContent)
        {
            var nodeType = cell["type"]?.ToString();
            var nodeContent = cell["content"];
            
            if (nodeType == "paragraph" && nodeContent is not null && nodeContent.HasValues)
            {
                foreach (var textNode in nodeContent)
                {
                    if (textNode["type"]?.ToString() == "text")
                    {
                        var textHtml = textNode["text"]?.ToString();
                        
                        if (textHtml is not null)
                        {
                            cellsHtmlParts.Add(WebUtility.HtmlEncode(textHtml));
                        }
                    }
                }
            }
        }
        
        var cellHtml = $"<th>{string.Join("", cellsHtmlParts)}</th>";

        return cellHtml;
    }

    /// <summary>
    /// Uses the same text extraction as ProcessTableHeader, wrapped in &lt;td&gt; instead of
    /// &lt;th&gt;.
    /// </summary>
    private static string ProcessTableCell(JToken cellContent)
    {
        var cellsHtmlParts = new List<string>();

        foreach (var cell in cellContent)
        {
            var nodeType = cell["type"]?.ToString();
            var nodeContent = cell["content"];
            
            if (nodeType == "paragraph" && nodeContent is not null && nodeContent.HasValues)
            {
                foreach (var textNode in nodeContent)
                {
                    if (textNode["type"]?.ToString() == "text")
                    {
                        var textHtml = textNode["text"]?.ToString();
                        
                        if (textHtml is not null)
                        {
                            cellsHtmlParts.Add(WebUtility.HtmlEncode(textHtml));
                        }
                    }
                }
            }
        }
        
        var cellHtml = $"<td>{string.Join("", cellsHtmlParts)}</td>";

        return cellHtml;
    }
    
    /// <summary>
    /// Returns the HTML-encoded URL, or null when it has an explicit scheme other than http, https
    /// or mailto; schemes are compared case-insensitively.
    /// </summary>
    private static string? EncodeHref(string url)
    {
        int colon = url.IndexOf(':');
        int delimiter = url.IndexOfAny(new[] { '/', '?', '#' });

        if (colon >= 0 && (delimiter == -1 || colon < delimiter))
        {
            string scheme = url.Substring(0, colon);

            if (!scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) &&
                !scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) &&
                !scheme.Equals(Uri.UriSchemeMailto, StringComparison.OrdinalIgnoreCase))
                return null;
        }

        // Encoding turns characters such as & and " into entities, so the result can sit inside a
        // double-quoted href and as link text.
        return WebUtility.HtmlEncode(url);
    }

    /// <summary>
    /// Emits one identical placeholder block per child node, whatever its type or attributes. The
    /// image path depends on FrontEndUrl.
    /// </summary>
    private static string ProcessMedia(JToken mediaContent)
    {
        var htmlParts = new List<string>();

        foreach (var media in mediaContent)
        {
            htmlParts.Add("<div class=\"content-wrapper mt-2\">" +
                          $"<div class=\"media\"><img src=\"{FrontEndUrl}images/svg/no_preview_1.svg\" width=\"30\" height=\"30\"></div>" +
                          "<div class=\"ml-2\">Could not load attached media, see attachments under description</div>" +
                          "</div>");
        }
        
        return string.Join("", htmlParts);
    }
}
