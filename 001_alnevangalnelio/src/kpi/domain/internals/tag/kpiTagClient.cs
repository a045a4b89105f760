/*
 * Sub-client that lists the documents tagged against an anchor entity. TaggedDocument is the shape
 * of each row in the reply.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.file;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.internals.tag
{
    public class kpiTagClient : kpiClient
    {
        public kpiTagClient(kpiClient parent) : base(parent)
        {
            
        }


        /// <summary>
        /// Both ids go into long-typed route slots. The reply is wrapped in a DataResult rather
        /// than returned as a bare list.
        /// </summary>
        public async Task<DataResult<List<TaggedDocument>>> GetTaggedDocuments(long entityId, long tagAnchorEntityId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/taggeddocuments/entities/{entityId:long}/anchor/{anchorEntityId:long}");
            route.AddRouteValue("entityId", entityId);
            route.AddRouteValue("anchorEntityId", tagAnchorEntityId);
            return await CreateServiceCall(route).Get<DataResult<List<TaggedDocument>>>();
        }
    }

    public class TaggedDocument
    {
        public long EntityId { get; set; }
        public string AppName { get; set; }
        public string Label { get; set; }
        public string Status { get; set; }
        public DateTime? LastModifiedDateTime { get; set; }
    }
}
