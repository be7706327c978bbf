#nullable enable

namespace CustomerPortal.Application.Shared.Jira;

/// <summary>
/// Represents download information for a Jira issue attachment.
/// </summary>
public class DownloadAttachmentDto
{
    /// <summary>
    /// Gets or sets the display name of the attachment file.
    /// </summary>
    /// <value>The attachment filename, or empty string if not set</value>
    public string DownloadName { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the URL to download the attachment content.
    /// </summary>
    /// <value>The download URL, or empty string if not set</value>
    /// <remarks>This URL typically requires authentication to access.</remarks>
    public string DownloadUrl { get; set; } = string.Empty;
}
