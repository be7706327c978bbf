/*
 * Adds a token and a refresh token, both defaulting to empty, to the string-typed result.
 */
#nullable enable

namespace CustomerPortal.Application.Shared.Result;

public class AuthResponseDto : ResponseResult<string>
{
    public string Token { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
}
