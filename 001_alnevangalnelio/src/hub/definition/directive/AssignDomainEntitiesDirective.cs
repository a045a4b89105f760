/*
 * Holds the settings of a domain-entity assignment directive as strings in its property
 * collection: entity ids to add and to remove, a domain partition id, an entity definition name,
 * and event names for adding and removing. Each getter and its setter use the same literal key.
 * Setters return the directive for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AssignDomainEntitiesDirective : Directive
    {
        /// <summary>
        /// Public so other code can refer to the directive name; the parameterless constructor
        /// passes it to the base.
        /// </summary>
        public const string DirectiveName = "AssignDomainEntities";

        /// <summary>
        /// Returns the raw stored string; this class does not parse or split the ids.
        /// </summary>
        public string AddEntityIds()
        {
            return Properties.String("AddEntityIds");
        }

        public AssignDomainEntitiesDirective AddEntityIds(string addEntityIds)
        {
            Properties.String("AddEntityIds", addEntityIds);
            return this;
        }

        public string RemoveEntityIds()
        {
            return Properties.String("RemoveEntityIds");
        }

        public AssignDomainEntitiesDirective RemoveEntityIds(string removeEntityIds)
        {
            Properties.String("RemoveEntityIds", removeEntityIds);
            return this;
        }

        public string DomainPartitionId()
        {
            return Properties.String("DomainPartitionId");
        }

        public AssignDomainEntitiesDirective DomainPartitionId(string domainPartitionId)
        {
            Properties.String("DomainPartitionId", domainPartitionId);
            return this;
        }

        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }

        public AssignDomainEntitiesDirective EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        /// <summary>
        /// The event settings are plain strings; nothing here checks them against the entity
        /// definition.
        /// </summary>
        public string OnAddEvent()
        {
            return Properties.String("OnAddEvent");
        }

        public AssignDomainEntitiesDirective OnAddEvent(string onAddEvent)
        {
            Properties.String("OnAddEvent", onAddEvent);
            return this;
        }

        public string OnRemoveEvent()
        {
            return Properties.String("OnRemoveEvent");
        }

        public AssignDomainEntitiesDirective OnRemoveEvent(string onRemoveEvent)
        {
            Properties.String("OnRemoveEvent", onRemoveEvent);
            return this;
        }

        public AssignDomainEntitiesDirective() : base(DirectiveName)
        {   
        }
        /// <summary>
        /// Wraps an existing property collection instead of starting a new directive.
        /// </summary>
        public AssignDomainEntitiesDirective(PropertyCollection properties) : base(properties)
        {
        }
    }
}
