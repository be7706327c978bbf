namespace CustomerPortal.Application.Shared.Dto.Account
{
    /// <summary>
    /// Declares no members, so an instance carries no data of its own.
    /// </summary>
    public class UserDTO
    {
    }
}
