namespace CustomerPortal.Application.Shared.Jira;

/// <summary>
/// Predefined Jira workflow statuses.
/// </summary>
public static class Statuses
{
    /// <summary>
    /// Gets the predefined list of status mappings.
    /// Maps Jira status IDs to their corresponding Swedish display names.
    /// </summary>
    public static List<KeyValuePair<string, string>> Status { get; } = new List<KeyValuePair<string, string>>
    {
        new KeyValuePair<string, string>("10204", "NY / SKALL SPECAS"),
        new KeyValuePair<string, string>("10600", "OFFERERAD"),
        new KeyValuePair<string, string>("10201", "KLAR FÖR UTVECKLING"),
        new KeyValuePair<string, string>("4", "ÅTERÖPPNAD"),
        new KeyValuePair<string, string>("3", "UTVECKLING PÅGÅR"),
        new KeyValuePair<string, string>("10203", "UTVECKLING KLAR"),
        new KeyValuePair<string, string>("10602", "KLAR FÖR TEST"),
        new KeyValuePair<string, string>("10400", "TEST PÅGÅR"),
        new KeyValuePair<string, string>("10207", "TEST OK"),
        new KeyValuePair<string, string>("5", "LEVERERAD")
    };
}
