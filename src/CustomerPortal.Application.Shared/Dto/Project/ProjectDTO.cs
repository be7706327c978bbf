/*
 * Describes a project with its key, category, lead, link, owning company and issues; Id defaults
 * to an empty string, while Name has no default.
 */
using CustomerPortal.Application.Shared.Dto.Company;
using CustomerPortal.Application.Shared.Dto.Issue;
using System.Collections.Generic;

namespace CustomerPortal.Application.Shared.Dto.Project
{
    public class ProjectDTO
    {
        public string? Key { get; set; }
        public string Id { get; set; } = string.Empty;
        public string? CategoryName { get; set; }
        public string? CategoryId { get; set; }
        public string? LeadUserAccountId { get; set; }
        public string? LeadUserName { get; set; }
        public string? Lead { get; set; }
        public string? Url { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// CompanyId and Company are separate nullable members, so either may be set without the
        /// other.
        /// </summary>
        public int? CompanyId { get; set; }
        public CompanyDto? Company { get; set; }
        public List<IssuesDto>? Issues { get; set; }
    }

}
