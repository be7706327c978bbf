namespace CustomerPortal.Application.Shared.Jira;

/// <summary>
/// Represents a Jira authentication configuration containing OAuth 2.0 tokens 
/// and account identification for API access to Jira Cloud instances.
/// </summary>
public class JiraAuthentication
{
    /// <summary>
    /// Gets or sets the OAuth 2.0 authentication token details including access token,
    /// refresh token, expiration information, and granted scopes.
    /// </summary>
    /// <value>The authentication token object, or null if not yet retrieved</value>
    public Authentication? Token { get; set; }
    
    /// <summary>
    /// Gets or sets the Jira domain URL for API requests.
    /// </summary>
    /// <value>The Jira domain URL, defaults to "https://issue-tracker.example"</value>
    public string Domain { get; set; } = "https://issue-tracker.example";
    
    /// <summary>
    /// Gets or sets the Jira account identifier used to identify the authenticated user.
    /// </summary>
    /// <value>The account ID string, or empty string if not set</value>
    public string AccountId { get; set; } = string.Empty;
}
