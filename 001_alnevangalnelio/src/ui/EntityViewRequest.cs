using alnevan.galnelio.entity;
using alnevan.galnelio.partition;
using alnevan.galnelio.parameter;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Contains the parameters used to select an EntityView, or for dependency information gathering.
    /// </summary>
    public class EntityViewRequest
    {
        /// <summary>
        /// Gets or sets the name of the Entity Definition.
        /// </summary>
        /// <value>
        /// The name of the Entity Definition.
        /// </value>
        public string EntityDefName { get; set; }

        /// <summary>
        /// Gets or sets the entity key for the entity the view is being selected for.
        /// </summary>
        /// <value>
        /// The entity key.
        /// </value>
        public EntityKey EntityKey { get; set; }

        /// <summary>
        /// Gets or sets the entity reference key for getting select view.
        /// </summary>
        /// <value>
        /// The entity reference key.
        /// </value>
        public string EntityReferenceKey { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the view config.
        /// </summary>
        /// <value>
        /// The name of the view config.
        /// </value>
        public string EntityView { get; set; }
        
        /// <summary>
        /// Gets or sets the partition key.
        /// </summary>
        /// <value>
        /// The partition key.
        /// </value>
        public PartitionKey PartitionKey { get; set; }
        
        /// <summary>
        /// Gets or sets the disableActions
        /// </summary>
        /// <value>
        /// The disableActions
        /// </value>
        public bool DisableActions { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters to associate with the specified entity key.
        /// </value>
        public ParameterCollection Parameters { get; set; }

        /// <summary>
        /// Gets or sets the name of the workflow.
        /// </summary>
        /// <value>
        /// The name of the workflow.
        /// </value>
        public string WorkflowName { get; set; }

        /// <summary>
        /// Gets or sets the alnevan person task id.
        /// </summary>
        /// <value>
        /// The alnevan person task id.
        /// </value>
        public long? AlnevanPersonTaskId { get; set; }

        /// <summary>
        /// Gets or sets the service uri.
        /// </summary>
        /// <value>
        /// The service uri.
        /// </value>
        public string ServiceUri { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityViewRequest"/> class.
        /// </summary>
        public EntityViewRequest()
        {
            this.PartitionKey = new PartitionKey();
            this.EntityKey = new EntityKey();
        }
    }
}
