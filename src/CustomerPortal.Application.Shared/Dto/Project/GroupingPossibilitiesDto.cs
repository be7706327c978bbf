/*
 * Describes a grouping option by id, self, name, epic flag and count; Expanded defaults to true.
 */
namespace CustomerPortal.Application.Shared.Dto.Project;
public class GroupingPossibilitiesDto
{
    public string Id { get; set; }
    public string Self { get; set; }
    public string Name { get; set; }
    public bool IsEpic { get; set; }
    public int Count { get; set; }
    public bool Expanded { get; set; } = true;
}
