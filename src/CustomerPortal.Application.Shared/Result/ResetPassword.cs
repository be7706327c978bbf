/*
 * Nullable password pair and code, none of them validated here.
 */
#nullable enable

namespace CustomerPortal.Application.Shared.Result;

public class ResetPassword
{
    public string? Password { get; set; }
    public string? ConfirmPassword { get; set; }
    public string? Code { get; set; }
}
