/*
 * Holds only a project's name and key, both null unless set.
 */
namespace CustomerPortal.Application.Shared.Dto.Project
{
    public class SimpleProjectDto
    {
        public string Name { get; set; }

        public string Key { get; set; }
    }
}
