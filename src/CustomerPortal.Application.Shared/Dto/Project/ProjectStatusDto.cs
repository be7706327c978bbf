/*
 * Holds a project status id and name with an optional translated name.
 */
namespace CustomerPortal.Application.Shared.Dto.Project
{
    public class ProjectStatusDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string? TranslatedName { get;set; }
    }

}
