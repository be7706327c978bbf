/*
 * Holds a token and a refresh token, both empty strings by default.
 */
namespace CustomerPortal.Application.Shared.Dto.Token;
public class RefreshTokenDto
{
    public string Token { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
}
