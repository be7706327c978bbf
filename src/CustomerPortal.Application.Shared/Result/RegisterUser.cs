/*
 * Inherits Password, ConfirmPassword and Code, and adds identity fields plus a free-form Type
 * string.
 */
#nullable enable

namespace CustomerPortal.Application.Shared.Result;

public class RegisterUser : ResetPassword
{
    public string? Email { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? Type { get; set; }
}
