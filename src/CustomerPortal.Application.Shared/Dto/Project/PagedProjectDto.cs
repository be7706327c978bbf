/*
 * Paging input with a Search string that defaults to empty rather than null.
 */
using CustomerPortal.Application.Shared.Dto.Paged;

namespace CustomerPortal.Application.Shared.Dto.Project
{
	public class PagedProjectDto : PagedDto
	{
		public string Search { get; set; } = "";
	}
}
