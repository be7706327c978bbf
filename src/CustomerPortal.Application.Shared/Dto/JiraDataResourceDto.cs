/*
 * Base type with the identity fields shared by resources such as IssuesDto: id, self, key and
 * optional expand.
 */
namespace CustomerPortal.Application.Shared.Dto
{
    public class JiraDataResourceDto
    {
        public string? Expand { get; set; }
        public string Id { get; set; }
        public string Self { get; set; }
        public string Key { get; set; }
    }
}
