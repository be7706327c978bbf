using CustomerPortal.Application.Shared.Extensions;
using Newtonsoft.Json.Linq;

// Turns the HTML file named on the command line into Jira's ADF, then that ADF back into HTML.
HtmlToAdf.FrontEndUrl = "https://portal.example/";
HtmlToAdf.BackendUrl = "https://issue-tracker.example/";
AdfToHtml.FrontEndUrl = "https://portal.example/";

// args[0] must name an HTML file. Wrapping the nodes in a JArray lets them feed straight back into
// ConvertAdfToHtml.
var adf = new JArray(HtmlToAdf.ConvertHtmlToAdf(File.ReadAllText(args[0])));
Console.WriteLine(adf.ToString());
Console.WriteLine(AdfToHtml.ConvertAdfToHtml(adf));
