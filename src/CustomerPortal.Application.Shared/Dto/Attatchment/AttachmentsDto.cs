namespace CustomerPortal.Application.Shared.Dto.Attatchment
{
    /// <summary>
    /// Declares no members, so an instance carries no data of its own.
    /// </summary>
    public class AttachmentsDto
    {
    }
}
