/*
 * Paging input for project versions: a project key defaulting to empty and an optional search.
 */
using CustomerPortal.Application.Shared.Dto.Paged;

namespace CustomerPortal.Application.Shared.Dto.Project
{
	public class SearchProjectVersionPaged : PagedDto
	{
		public string ProjectKey { get; set; } = "";
		public string? Search { get; set; }
	}
}
