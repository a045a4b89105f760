/*
 * Carries the inputs for loading defaults from a named data source: partition, data source and
 * workflow names, a defaults id, parameters, source entities, a default context and a flag to
 * suppress scripts. The copy constructor builds new parameter and context objects but shares the
 * PartitionKey instance and the source entity objects.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.partition;
using System.Linq;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.data
{
    public class DataSourceLoadDefaultsRequest
    {
        public PartitionKey PartitionKey { get; set; }
        public string DataSourceName { get; set; }
        public string WorkflowName { get; set; }
        public long LoadMessageDefaultsId { get; set; }
        public ParameterCollection Parameters { get; set; }
        public EntitySet SourceEntitySet { get; set; }
        public EntityDefaultContext EntityDefaultContext { get; set; }
        public bool SuppressScriptExecution { get; set; }

        public DataSourceLoadDefaultsRequest()
        {
            PartitionKey = new PartitionKey();
            Parameters = new ParameterCollection();
            EntityDefaultContext = new EntityDefaultContext();
        }

        public DataSourceLoadDefaultsRequest(DataSourceLoadDefaultsRequest request) : this()
        {
            // Assigned by reference, which replaces the fresh key from this(); both requests then
            // point to one PartitionKey.
            PartitionKey = request.PartitionKey;
            DataSourceName = request.DataSourceName;
            WorkflowName = request.WorkflowName;
            LoadMessageDefaultsId = request.LoadMessageDefaultsId;
            SuppressScriptExecution = request.SuppressScriptExecution;
            EntityDefaultContext = new EntityDefaultContext(request.EntityDefaultContext);

            // A null or empty source collection leaves the copy with the empty collection from
            // this().
            if (request.Parameters != null && request.Parameters.Any())
            {
                foreach (var p in request.Parameters)
                {
                    Parameters.Add(new Parameter(p));
                }
            }

            // SourceEntitySet stays null unless the source has at least one entity. Otherwise a
            // new set receives the same entity objects, not copies of them.
            if (request.SourceEntitySet != null && request.SourceEntitySet.Entities != null && request.SourceEntitySet.Entities.Any())
            {
                SourceEntitySet = new EntitySet();
                foreach (var e in request.SourceEntitySet.Entities)
                {
                    SourceEntitySet.Entities.Add(e);
                }
            }
        }
    }
}
