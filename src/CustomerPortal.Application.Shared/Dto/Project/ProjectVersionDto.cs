namespace CustomerPortal.Application.Shared.Dto.Project
{
    /// <summary>
    /// Declares no members, so an instance carries no data of its own.
    /// </summary>
    public class ProjectVersionDto
    {
    }
}
