/*
 * Converts an HTML fragment into a list of ADF JSON nodes built with Newtonsoft.Json's JObject.
 * ConvertHtmlToAdf parses the text with HtmlAgilityPack and decodes entities. It then hands each
 * top-level node to ConvertNodeToAdf, which maps paragraphs, lists, headings and pre blocks and
 * returns null for anything else; null results are dropped. Inline tags inside a paragraph become
 * text nodes carrying marks. The static BackendUrl and FrontEndUrl are shared by every caller and
 * are read while links are converted, so they need to be set before converting HTML with
 * Kanban?selectedIssue links.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;


namespace CustomerPortal.Application.Shared.Extensions
{
    public static class HtmlToAdf
    {        
        /// <summary>
        /// Prefix used to build rewritten issue links as BackendUrl + "browse/" + key.
        /// </summary>
        public static string BackendUrl { get; set; }
        /// <summary>
        /// Prefix searched for in link hrefs; when it is null it concatenates as an empty string,
        /// so only "Kanban?selectedIssue" is matched.
        /// </summary>
        public static string FrontEndUrl { get; set; }

        /// <summary>
        /// Turns "rgb(r, g, b)" into "#RRGGBB" and returns values starting with "#" unchanged; for
        /// example, "rgb(255, 0, 128)" gives "#FF0080". Convert.ToByte accepts the spaces left
        /// after splitting but throws for parts above 255 or not numeric. Fewer than three parts
        /// throw IndexOutOfRangeException, and parts past the third are ignored.
        /// </summary>
        public static string RgbaToHex(string rgbColor)
        {
            if (rgbColor.StartsWith("#"))
            {
                return rgbColor;
            }
            string[] rgbValues = rgbColor.Replace("rgb(", "").Replace(")", "").Split(',');
            byte red = Convert.ToByte(rgbValues[0]);
            byte green = Convert.ToByte(rgbValues[1]);
            byte blue = Convert.ToByte(rgbValues[2]);
            return $"#{red:X2}{green:X2}{blue:X2}";
        }

        /// <summary>
        /// Returns one ADF node per recognised top-level HTML node, in document order; an empty
        /// string, or HTML with no recognised block, yields an empty list.
        /// </summary>
        public static List<JObject> ConvertHtmlToAdf(string htmlString)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(htmlString);
            // Entities in text nodes at every depth are decoded up front, so that "&amp;" becomes
            // "&" before any node is converted.
            foreach (var textNode in doc.DocumentNode.Descendants().OfType<HtmlTextNode>())
            {
                textNode.Text = HtmlEntity.DeEntitize(textNode.Text);
            }
            List<JObject> adfNodes = new List<JObject>();

            // Only direct children of the document root are converted; a block wrapped in another
            // element such as a div maps to null and is dropped with its content.
            foreach (var node in doc.DocumentNode.ChildNodes)
            {
                JObject adfNode = ConvertNodeToAdf(node);
                if (adfNode != null)
                {
                    adfNodes.Add(adfNode);
                }
            }

            return adfNodes;
        }

        /// <summary>
        /// Maps one HTML node to an ADF node by its tag name: p, ul, ol, h plus a digit, and names
        /// starting with "pre" are handled, and any other node, including bare text at top level,
        /// returns null.
        /// </summary>
        private static JObject ConvertNodeToAdf(HtmlNode node)
        {           
            if (node.Name.Equals("p", StringComparison.OrdinalIgnoreCase))
            {
                if (node.ChildNodes.Count > 0)
                {
                    JArray contentList = new JArray();

                    // Each child passes through independent tag checks, and a child matching none
                    // of them, such as u or div, adds nothing. A matching child yields one text
                    // node from its InnerText with a single mark, so nested formatting like
                    // <strong><em>x</em></strong> becomes "x" marked strong only.
                    foreach (var childNode in node.ChildNodes)
                    {
                        if (childNode.Name.Equals("code", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "code"
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("em", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "em"
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("a", StringComparison.OrdinalIgnoreCase))
                        {
                            // Href and title are decoded here because attribute values are not
                            // text nodes and were untouched by the earlier decoding; a missing
                            // attribute gives an empty string.
                            string url = HtmlEntity.DeEntitize(childNode.GetAttributeValue("href", ""));
                            string title = HtmlEntity.DeEntitize(childNode.GetAttributeValue("title", ""));

                            // Hrefs of the form FrontEndUrl + "Kanban?selectedIssue=KEY|..." are
                            // rewritten. For href F + "Kanban?selectedIssue=ABC-12|7", the key is
                            // the text after the last "=" and before the first "|", "ABC-12",
                            // giving BackendUrl + "browse/ABC-12"; other hrefs pass through
                            // unchanged.
                            if (url?.Contains(FrontEndUrl + "Kanban?selectedIssue") == true)
                            {
                                string key = url.Split("=").Last().Split("|").First();
                                url = BackendUrl + "browse/" + key;
                            }

                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "link",
                                        ["attrs"] = new JObject
                                        {
                                            ["href"] = url,
                                            ["title"] = title
                                        }
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("s", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "strike"
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("strong", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "strong"
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("sub", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        // Sub and sup share the subsup mark and are told apart by
                                        // its attrs type.
                                        ["type"] = "subsup",
                                        ["attrs"] = new JObject
                                        {
                                            ["type"] = "sub"
                                        }
                                    }
                                }
                            });
                        }

                        if (childNode.Name.Equals("sup", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText,
                                ["marks"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "subsup",
                                        ["attrs"] = new JObject
                                        {
                                            ["type"] = "sup"
                                        }
                                    }
                                }
                            });
                        }

                        // A span counts only when it carries attributes, and only a style
                        // attribute produces output, so a span with just a class or id adds
                        // nothing, its text included.
                        if (childNode.Name.Equals("span", StringComparison.OrdinalIgnoreCase) && childNode.Attributes.Count > 0)
                        {
                            foreach (HtmlAttribute attr in childNode.Attributes)
                            {
                                if (attr.Name.Equals("style", StringComparison.OrdinalIgnoreCase))
                                {
                                    JArray marks = new JArray();

                                    // Any occurrence of "underline" in the style, as in
                                    // text-decoration: underline, adds an underline mark.
                                    if (attr.Value.Contains("underline"))
                                    {
                                        marks.Add(new JObject
                                        {
                                            ["type"] = "underline"
                                        });
                                    }

                                    // Takes the first declaration whose name is exactly color
                                    // after trimming, so background-color: red does not match;
                                    // declarations without exactly one colon are skipped.
                                    string? color = attr.Value.Split(";").Select(declaration => declaration.Split(":"))
                                        .Where(pair => pair.Length == 2 && pair[0].Trim().Equals("color", StringComparison.OrdinalIgnoreCase))
                                        .Select(pair => pair[1].Trim()).FirstOrDefault();

                                    // Only hex and rgb( values become a textColor mark; for
                                    // example, color: rgb(255, 0, 0) gives "#FF0000". Named colors
                                    // such as red get no mark, though the text is still added.
                                    if (color != null && (color.StartsWith("#") || color.StartsWith("rgb(")))
                                    {
                                        color = RgbaToHex(color);                                        

                                        marks.Add(new JObject
                                        {
                                            ["type"] = "textColor",
                                            ["attrs"] = new JObject
                                            {
                                                ["color"] = color
                                            }
                                        });
                                    }

                                    JObject textNode = new JObject
                                    {
                                        ["type"] = "text",
                                        ["text"] = childNode.InnerText
                                    };

                                    // The marks property is omitted entirely when no mark applies,
                                    // leaving a plain text node.
                                    if (marks.Count > 0)
                                    {
                                        textNode["marks"] = marks;
                                    }

                                    contentList.Add(textNode);
                                }
                            }
                        }

                        // Plain text between inline tags is copied as an unmarked text node.
                        if (childNode.Name.Equals("#text", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject
                            {
                                ["type"] = "text",
                                ["text"] = childNode.InnerText
                            });
                        }

                        // A br becomes a hardBreak node, keeping the line break inside the
                        // paragraph.
                        if (childNode.Name.Equals("br", StringComparison.OrdinalIgnoreCase))
                        {
                            contentList.Add(new JObject { ["type"] = "hardBreak" });
                        }                        
                    }

                    return new JObject
                    {
                        ["type"] = "paragraph",
                        ["content"] = contentList
                    };
                }
                else
                {
                    // A p with no child nodes still yields a paragraph holding one text node,
                    // whose text is the empty InnerText.
                    return new JObject
                    {
                        ["type"] = "paragraph",
                        ["content"] = new JArray {
                                new JObject
                                    {
                                        ["type"] = "text",
                                        ["text"] = node.InnerText
                                    }
                            }
                    };
                }
            }
            else if (node.Name.Equals("ul", StringComparison.OrdinalIgnoreCase))
            {
                // Only direct li children become list items, each flattened to one paragraph with
                // its trimmed InnerText, so inline formatting and nested lists inside an item turn
                // into plain text.
                return new JObject
                {
                    ["type"] = "bulletList",
                    ["content"] = new JArray(
                        node.ChildNodes
                            .Where(childNode => childNode.Name == "li")
                            .Select(liNode => new JObject
                            {
                                ["type"] = "listItem",
                                ["content"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "paragraph",
                                        ["content"] = new JArray
                                        {
                                            new JObject
                                            {
                                                ["type"] = "text",
                                                ["text"] = liNode.InnerText.Trim()
                                            }
                                        }
                                    }
                                }
                            })
                    )
                };
            }
            else if (node.Name.Equals("ol", StringComparison.OrdinalIgnoreCase))
            {                
                // Same shape as the bullet list, with the order attribute fixed at 1 whatever the
                // source list says.
                return new JObject
                {
                    ["type"] = "orderedList",
                    ["attrs"] = new JObject
                    {
                        ["order"] = 1
                    },
                    ["content"] = new JArray(
                        node.ChildNodes
                            .Where(childNode => childNode.Name == "li")
                            .Select(liNode => new JObject
                            {
                                ["type"] = "listItem",
                                ["content"] = new JArray
                                {
                                    new JObject
                                    {
                                        ["type"] = "paragraph",
                                        ["content"] = new JArray
                                        {
                                            new JObject
                                            {
                                                ["type"] = "text",
                                                ["text"] = liNode.InnerText.Trim()
                                            }
                                        }
                                    }
                                }
                            })
                    )
                };
            }
            else if (node.Name.Equals("#text", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            else if (node.Name.StartsWith("h", StringComparison.OrdinalIgnoreCase) && node.Name.Length == 2 && char.IsDigit(node.Name[1]))
            {
                // Any tag of h plus one digit is accepted, and the digit is the level, so h3 gives
                // 3; hr fails the digit test and falls through to null.
                int headingLevel = int.Parse(node.Name[1].ToString());

                return new JObject
                {
                    ["type"] = "heading",
                    ["attrs"] = new JObject
                    {
                        ["level"] = headingLevel
                    },
                    ["content"] = new JArray
                    {
                        new JObject
                        {
                            ["type"] = "text",
                            ["text"] = node.InnerText.Trim()
                        }
                    }

                };
            }
            else if (node.Name.StartsWith("pre", StringComparison.OrdinalIgnoreCase))
            {
                // The language is the part after the last "-" of the first attribute's value, so
                // class="language-csharp" gives "csharp". A value without "-" is used whole, and
                // with no attributes the language is an empty string.
                string lang = node.Attributes.FirstOrDefault()?.Value.Split("-").Last() ?? "";

                // InnerText is used untrimmed here, so the code block keeps its leading and
                // trailing whitespace.
                return new JObject
                {                    
                    ["type"] = "codeBlock",
                    ["attrs"] = new JObject
                    {
                        ["language"] = lang
                    },
                    ["content"] = new JArray
                    {
                        new JObject
                        {
                            ["type"] = "text",
                            ["text"] = node.InnerText
                        }
                    }
                };
            }
            else
            {
                return null;
            }
        }
    }
}
