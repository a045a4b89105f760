/*
 * Carries what a get call returns on top of the base Result: criteria, column and entity
 * definitions, data source name, parameters, the entity set, a manual refresh flag and
 * notification settings. Both constructors run initialize, so the three lists and the parameter
 * collection start empty rather than null. Criteria, EntitySet, ManualRefresh and the notification
 * members stay unset until assigned.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.service.get
{
    public class GetResult : Result
    {
        public List<XmlData> Exports;

        public GetResult() : base() { initialize(); }
        public GetResult(Result result) : base(result) { initialize(); }

        public DataSourceCriteria Criteria { get; set; }
        public List<ColumnDef> ColumnDefs { get; set; }
        public string DataSourceName { get; set; }
        public ParameterCollection Parameters { get; set; }
        public List<EntityDef> EntityDefs { get; set; }
        public EntitySet EntitySet { get; set; }
        public BooleanType ManualRefresh { get; set; }

        public HashSet<string> NotificationEntityDefs { get; set; }
        public string NotificationDomainKey { get; set; }

        private void initialize()
        {
            ColumnDefs = new List<ColumnDef>();
            EntityDefs = new List<EntityDef>();
            Exports = new List<XmlData>();
            Parameters = new ParameterCollection();
        }
    }
}
