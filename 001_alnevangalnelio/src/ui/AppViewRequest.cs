/*
 * Carries a request to open an application view, naming the view, workflow, entity, entity
 * definition and domain key it targets along with its parameters.
 */
using alnevan.galnelio.parameter;
using alnevan.galnelio.partition;

namespace alnevan.galnelio.ui
{
    public class AppViewRequest
    {
        public string ViewName { get; set; }
        public PartitionKey PartitionKey { get; set; }
        public string WorkflowName { get; set; }
        public long EntityId { get; set; }
        public string EntityDefName { get; set; }
        public string DomainKey { get; set; }
        public ParameterCollection Parameters { get; set; }

        /// <summary>
        /// Only PartitionKey gets an instance here, so Parameters stays null until a caller sets
        /// it.
        /// </summary>
        public AppViewRequest()
        {
            PartitionKey = new PartitionKey();
        }
    }
}
