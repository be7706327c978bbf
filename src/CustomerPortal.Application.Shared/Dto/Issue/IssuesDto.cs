/*
 * Describes a full issue: the inherited identity fields plus content, people, workflow and
 * tracking data. Most members are nullable, while Status and IssueType are declared non-nullable.
 */
using CustomerPortal.Application.Shared.Dto.Account;
using CustomerPortal.Application.Shared.Dto.Attatchment;
using CustomerPortal.Application.Shared.Dto.Comment;
using CustomerPortal.Application.Shared.Dto.Project;
using System;
using System.Collections.Generic;

namespace CustomerPortal.Application.Shared.Dto.Issue
{
    public class IssuesDto : JiraDataResourceDto
    {
        public List<AttachmentsDto>? Attachments { get; set; }
        public List<CommentDto>? Comments { get; set; }
        /// <summary>
        /// The description is carried in two forms, HTML and an ADF string, each nullable and set
        /// independently of the other.
        /// </summary>
        public string? DescriptionAsHtml { get; set; }
        public string? DescriptionAsAdf { get; set; }
        public string? Summary { get; set; }
        public PriorityDto? Priority { get; set; }
        public StatusesDto Status { get; set; }
        public UserDTO? Assignee { get; set; }
        public UserDTO? Reporter { get; set; }
        public IssueTypeDto IssueType { get; set; }
        public List<ProjectVersionDto>? Version { get; set; }
        public ProjectDTO? Project { get; set; }
        /// <summary>
        /// Parent has the same type, so issues can nest, and a parent may itself carry a Parent.
        /// </summary>
        public IssuesDto? Parent { get; set; }
        public TimeDto? TimeTracking { get; set; }
        public List<TransitionDto>? Transitions { get; set; }
        public List<ComponentDto>? Components { get; set; }
        public DateTime? Created { get; set; }
    }

}
