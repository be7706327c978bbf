/*
 * Holds a priority's id, name, normalized name and icon link, all optional.
 */
namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class PriorityDto
    {
        public string? IconUrl { get; set; }
        public string? Name { get; set; }
        public string? NameNormalized { get; set; }
        public string? Id { get; set; }
    }

}
