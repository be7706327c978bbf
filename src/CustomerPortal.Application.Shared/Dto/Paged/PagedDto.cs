/*
 * Paging input giving how many items to skip and how many to take, both zero by default.
 */
namespace CustomerPortal.Application.Shared.Dto.Paged
{
	public class PagedDto
	{
		public int SkipCount { get; set; }
		public int TakeCount { get; set; }
    }
}
