/*
 * Registration input whose fields are all nullable; nothing here checks that the two passwords
 * match.
 */
#nullable enable

namespace CustomerPortal.Application.Shared.Result;

public class RegisterModel
{
    public string? Email { get; set; }
    public string? Password { get; set; }
    public string? ConfirmPassword { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
}
