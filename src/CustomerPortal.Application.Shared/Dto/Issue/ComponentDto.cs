/*
 * Carries a component's self reference, id, name and optional description as plain settable
 * properties.
 */
namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class ComponentDto
    {
        public string Self { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string? Description { get; set; }
    }
}
