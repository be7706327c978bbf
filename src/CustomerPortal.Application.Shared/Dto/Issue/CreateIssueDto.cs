/*
 * Carries the input for creating an issue; Title, Description, Type and Priority start non-null,
 * while Project and TargetGroup start null.
 */
using CustomerPortal.Application.Shared.Dto.Project;
using System;

namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class CreateIssueDto
    {
        public ProjectDTO? Project { get; set; } 
        public GroupingPossibilitiesDto TargetGroup { get; set; }
        public string Title { get; set; } = string.Empty;
        public string? Description { get; set; } = string.Empty;
        public IssueTypeDto Type { get; set; } = new();
        public PriorityDto Priority { get; set; } = new();
    }

}
