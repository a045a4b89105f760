/*
 * Project entries and the wrapper list returned by the client's active projects query; the
 * wrapper's list starts empty, so it is never null after construction.
 */
using AppRepository.Common;
using System;
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class GetProject
    {
        public string OrganizationName { get; set; }
        public string ProjectName { get; set; }
        public DateTime ProjectEndDate { get; set; }
        public long ProjectId { get; set; }
        public bool IsCollaboration { get; set; }
    }
    public class GetProjects
    {
        public List<GetProject> Projects { get; set; }

        public GetProjects()
        {
            Projects = new List<GetProject>();
        }
    }
}
