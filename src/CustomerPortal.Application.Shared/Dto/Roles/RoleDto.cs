/*
 * Holds a role's integer id and its name; the name is null unless set.
 */
namespace CustomerPortal.Application.Shared.Dto.Roles
{
    public class RoleDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
