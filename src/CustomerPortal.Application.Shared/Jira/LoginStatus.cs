namespace CustomerPortal.Application.Shared.Jira;

/// <summary>
/// Represents the login/authentication status for a Jira account with error handling.
/// Contains validation status, account identification, and detailed error information.
/// </summary>
public class LoginStatus
{
    /// <summary>
    /// Gets or sets the Jira account ID of the authenticated user.
    /// </summary>
    /// <value>The user account ID string, or empty string if not set</value>
    public string UserAccountId { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the HTTP error/status code from the authentication attempt.
    /// </summary>
    /// <value>The status code (e.g., 200, 401, 403), null if no specific error occurred</value>
    public int? ErrorCode { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether the authentication was successful and tokens are valid.
    /// </summary>
    /// <value>True if authentication is valid and tokens can be used, false if authentication failed</value>
    public bool IsValid { get; set; }
    
    /// <summary>
    /// Gets or sets the detailed message about the authentication status or any errors that occurred.
    /// </summary>
    /// <value>The status message, null if no specific message</value>
    public string? Message { get; set; }
}

/// <summary>
/// Represents the status response from Jira's token management API.
/// Used for parsing revocation and refresh status responses from Jira OAuth endpoints.
/// </summary>
public class LoginStatusDto
{
    /// <summary>
    /// Gets or sets the HTTP status code returned by Jira's authentication endpoint.
    /// </summary>
    /// <value>The HTTP status code (e.g., 200 for success, 401 for unauthorized)</value>
    /// <remarks>
    /// Mapped from Jira's JSON response property "status-code" using JsonPropertyName attribute.
    /// </remarks>
    [System.Text.Json.Serialization.JsonPropertyName("status-code")]
    public int StatusCode { get; set; }
    
    /// <summary>
    /// Gets or sets the response message from Jira's authentication endpoint.
    /// </summary>
    /// <value>The status message describing the authentication result, or empty string if not provided</value>
    /// <remarks>
    /// Mapped from Jira's JSON response property "message" using JsonPropertyName attribute.
    /// </remarks>
    [System.Text.Json.Serialization.JsonPropertyName("message")]
    public string Message { get; set; } = string.Empty;
}
