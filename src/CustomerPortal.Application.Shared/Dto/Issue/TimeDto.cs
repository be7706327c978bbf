/*
 * Holds time tracking both as text values and as nullable second counts, each set independently of
 * the other.
 */
namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class TimeDto
    {
        public string? OriginalEstimate { get; set; }
        public string? RemainingEstimate { get; set; }
        public string? TimeSpent { get; set; }
        public int? OriginalEstimateSeconds { get; set; }
        public int? RemainingEstimateSeconds { get; set; }
        public int? TimeSpentSeconds { get; set; }
    }
}
