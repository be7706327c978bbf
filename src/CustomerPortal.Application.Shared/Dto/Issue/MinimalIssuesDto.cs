/*
 * Holds a reduced issue view: the key plus an optional assignee, reporter and summary.
 */
using CustomerPortal.Application.Shared.Dto.Account;

namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class MinimalIssuesDto
    {
        public string Key { get; set; }
        public UserDTO? Assignee { get; set; }
        public UserDTO? Reporter { get; set; }
        public string? Summary { get; set; }
    }
}
