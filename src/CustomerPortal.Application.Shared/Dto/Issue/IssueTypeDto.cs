/*
 * Describes an issue type; only Id is a non-nullable string, SubTask defaults to false, and the
 * other members may stay null.
 */
namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class IssueTypeDto
    {
        public string? Self { get; set; }
        public string Id { get; set; }
        public string? Description { get; set; }
        public string? IconUrl { get; set; }
        public string? Name { get; set; }
        public string? NormalizedName { get; set; }
        public bool SubTask { get; set; }
        public int? AvatarId { get; set; }
        public int? HierarchyLevel { get; set; }
    }
}
