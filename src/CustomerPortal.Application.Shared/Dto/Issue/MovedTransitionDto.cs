/*
 * Holds an optional status id and transition id describing a moved issue.
 */
namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class MovedTransitionDto
    {    
        public string? StatusId { get; set; }        
        public string? TransitionId { get; set; }     
    }
}
