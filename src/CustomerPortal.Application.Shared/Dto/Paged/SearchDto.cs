/*
 * Paging input that adds a free-text Search string, which is null unless set.
 */
namespace CustomerPortal.Application.Shared.Dto.Paged
{
    public class SearchDto : PagedDto
    {
        public string Search { get; set; }
    }
}
