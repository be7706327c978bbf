namespace CustomerPortal.Application.Shared.Jira;

/// <summary>
/// Represents OAuth 2.0 authentication tokens and metadata for Jira API access.
/// Contains token details, expiration information, and token lifecycle management.
/// </summary>
public class Authentication
{
    /// <summary>
    /// Gets or sets the OAuth 2.0 access token used for API authentication.
    /// </summary>
    /// <value>The access token string, or empty string if not set</value>
    public string access_token { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the OAuth 2.0 scopes granted to this authentication.
    /// </summary>
    /// <value>The scope string defining API permissions, or empty string if not set</value>
    public string scope { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the token expiration time in seconds from the retrieval time.
    /// </summary>
    /// <value>The expiration duration as a string (e.g., "3600" for 1 hour), or empty string if not set</value>
    public string expires_in { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the OAuth 2.0 token type, typically "Bearer".
    /// </summary>
    /// <value>The token type string, or empty string if not set</value>
    public string token_type { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the OAuth 2.0 refresh token used to obtain new access tokens.
    /// </summary>
    /// <value>The refresh token string, or empty string if not set</value>
    public string refresh_token { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the UTC datetime when this token was retrieved.
    /// </summary>
    /// <value>The UTC datetime when the token was retrieved</value>
    public DateTime retrieved_at { get; set; }
    
    /// <summary>
    /// Gets a value indicating whether the token has expired based on current time.
    /// </summary>
    /// <value>True if the token has expired, false if still valid</value>
    /// <remarks>
    /// This property calculates expiration by comparing the current UTC time
    /// with the retrieved_at time plus the expires_in duration.
    /// </remarks>
    public bool has_expired => DateTime.UtcNow >= retrieved_at.AddSeconds(int.Parse(expires_in));
}
