using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.data.searchresult;
using alnevan.galnelio.entity.data.searchresult.loader;

namespace alnevan.galnelio.entity.loader
{
    /// <summary>
    /// Converts full entities, including attributes, workflow contexts, external refs and search
    /// results, and shares repeated entities through the current EntityLoadScope.
    /// </summary>
    public class EntityLoader : LoaderBase<Entity>
    {
        protected EntityAttributeLoader _attributeLoader;

        public EntityLoader()
            : base("Entity", "Entities")
        {
            _attributeLoader = new EntityAttributeLoader();
        }

        public EntityLoader(SessionInstance session)
            : base("Entity", "Entities", session)
        {
            _attributeLoader = new EntityAttributeLoader(session);
        }

        /// <summary>
        /// Every field up to the scope check must be filled before the cache lookup, because the
        /// lookup keys on ReferenceId read from this element.
        /// </summary>
        public override Entity CreateFromXml(XElement appResourceXml)
        {

            var entityXml = appResourceXml;
            string entityDef = entityXml.GetString("EntityDef");
            string clientId = entityXml.GetString("ClientId");

            EntityKey key = null;
            var keyXml = entityXml.Element("Key");
            if (keyXml != null)
            {
                key = new EntityKeyLoader().CreateFromXml(keyXml);
            }
            if (key == null)
            {
                key = new EntityKey();
            }

            var entity = new Entity(entityDef, key, clientId);
            entity.Label = entityXml.GetString("Label");
            entity.EntityDef = entityDef;
            entity.EntityDefLabel = entityXml.GetString("EntityDefLabel");

            entity.ClientId = clientId;
            entity.TransformIdentifier = entityXml.GetString("TransformIdentifier");
            entity.PartitionClientId = entityXml.GetString("PartitionClientId");
            entity.ReferenceId = entityXml.GetInt("ReferenceId");

            entity.EntityType = EnumHelper<EntityType>.Parse(entityXml.GetString("EntityType"), EntityType.Default);
            entity.Deleted = entityXml.GetBool("Deleted");
            string hubPath = entityXml.GetString("HubPath");
            entity.HubPath(hubPath);

            // -1 marks an absent value, so only a stored level of zero or more is applied.
            int accessLevel = entityXml.GetInt("AccessLevel", -1);
            if (accessLevel >= 0)
            {
                entity.AccessLevel(accessLevel);
            }

            // Check if this entity is already in the cache
            // NOTE: we cannot do this at the top of the method because we must make it past any updates to this
            // this entity above before we decide that we don't have to do anymore updates.  We cannot return 
            // early as it might not have all the fields fully populated (i.e. label not set yet etc.) and there
            // is no way to know without populating.  We could write heavy duty rules for each different case 
            // that we encounter to try to figure out whether updating is necessary based on some state, but we're
            // not doing that.  Instead, until we encounter a performance issue, we'll just fill the object up 
            // completely as normal even if it has already been loaded into the cache (i.e. being used in a reference).
            // Then after filling (the same) information as was in the cached version, we'll we decide here (all the 
            // way at the bottom) whether to actually return a different entity (the one already in the cache) as a
            //  result.
            if (EntityLoadScope.Current != null)
            {
                if (EntityLoadScope.Current.HaveReferenceToEntity(entity))
                {
                    // A reference-only element returns the instance loaded earlier in this scope,
                    // dropping the partly filled copy.
                    return EntityLoadScope.Current.GetReferenceToEntity(entity);
                }

                // This is a new entity, add it into the cache - not until the end as mentioned in a comment above
                EntityLoadScope.Current.AddIfReferenced(entity);
            }

            entity.SourceApp = entityXml.GetString("SourceApp");

            var externalRefsXml = entityXml.Element("ExternalRefs");
            if (externalRefsXml != null)
            {
                foreach (var externalRefXml in externalRefsXml.Elements("ExternalRef"))
                {
                    entity.ExternalRefs.Add(
                        new EntityExternalRef
                        {
                            AppId = externalRefXml.GetString("AppId"),
                            Id = externalRefXml.GetString("Id")
                        }
                    );
                }
            }

            // Load attributes

            var attributesXml = entityXml.Element("Attributes");
            if (attributesXml != null)
            {
                var attributes = _attributeLoader.CreateListFromXml(attributesXml);
                foreach (var attribute in attributes)
                {
                    entity.AddAttribute(attribute);
                }
                foreach (var attribute in entity.Attributes)
                {
                    // Only attributes whose object name is WorkflowContext, with a value and a
                    // saved key (Id above zero), become workflow contexts; the value is cast to
                    // XElement and throws if it is anything else.
                    if (attribute.Value != null && entity.Key.Id > 0 &&
                        attribute.Name.GetObjectNameFromCompositeName() == "WorkflowContext")
                    {
                        var workflowContextLoader = new WorkflowContextLoader();
                        entity.WorkflowContexts.Add(workflowContextLoader.CreateFromXml((XElement)attribute.Value));
                    }
                }
            }

            // Load WorkflowContexts

            var workflowContextsXml = entityXml.Element("WorkflowContexts");
            // When present and non-empty, this list replaces any contexts collected from
            // attributes just above.
            if (workflowContextsXml != null && workflowContextsXml.HasElements)
            {
                var workflowContextLoader = new WorkflowContextLoader();
                entity.WorkflowContexts = workflowContextLoader.CreateListFromXml(workflowContextsXml);
            }

            // Load SearchResult

            var searchResultXml = entityXml.Element("SearchResult");
            if (searchResultXml != null)
            {
                var searchResultLoader = new SearchResultLoader();
                var searchResult = searchResultLoader.CreateFromXml(searchResultXml);
                entity.SearchResults = searchResult;
            }

            return entity;
        }

        public override XElement CreateXml(Entity entity)
        {
            // The first time an entity is written in a scope it gets a new reference id and is
            // written in full; later writes emit only the ReferenceId element.
            if (EntityLoadScope.Current != null)
            {
                // Check if an entity is a reference (or cloned to)
                // If so, just serialize the unique reference Id
                if (EntityLoadScope.Current.HaveReferenceId(entity))
                {
                    int referenceId = EntityLoadScope.Current.GetReferenceId(entity);
                    var entityRefXml = new XElement(SingularXmlName);
                    entityRefXml.SetValue("ReferenceId", referenceId);
                    return entityRefXml;
                }
                else
                {
                    // Sets entity.ReferenceId before base.CreateXml runs, so the full element
                    // carries the id that later reference-only elements point to.
                    EntityLoadScope.Current.CreateReferenceId(entity);
                }
            }
            return base.CreateXml(entity);
        }

        /// <summary>
        /// Reading is done in CreateFromXml, so this hook does nothing.
        /// </summary>
        protected override void createFromXml(XElement entityXml, Entity entity)
        {
            return;
        }

        protected override void createXml(Entity entity, XElement entityXml)
        {
            entityXml.SetValue("Label", entity.Label);
            entityXml.SetValue("EntityDef", entity.EntityDef);
            entityXml.SetValue("EntityDefLabel", entity.EntityDefLabel);
            entityXml.SetValue("EntityType", entity.EntityType);
            entityXml.SetValue("SourceApp", entity.SourceApp);
            entityXml.SetValue("Deleted", entity.Deleted);
            entityXml.SetValue("HubPath", entity.HubPath());
            if (entity.AccessLevel().HasValue)
            {
                entityXml.SetValue("AccessLevel", entity.AccessLevel());
            }

            if (!string.IsNullOrEmpty(entity.ClientId))
            {
                entityXml.SetValue("ClientId", entity.ClientId);
            }

            if (!string.IsNullOrEmpty(entity.TransformIdentifier))
            {
                entityXml.SetValue("TransformIdentifier", entity.TransformIdentifier);
            }

            if (!string.IsNullOrEmpty(entity.PartitionClientId))
            {
                entityXml.SetValue("PartitionClientId", entity.PartitionClientId);
            }

            if (entity.ReferenceId > 0)
            {
                entityXml.SetValue("ReferenceId", entity.ReferenceId);
            }

            var keyXml = new EntityKeyLoader().CreateXml(entity.Key);
            entityXml.Add(keyXml);

            if (entity.WorkflowContexts != null && entity.WorkflowContexts.Any())
            {
                var loader = new WorkflowContextLoader();
                entityXml.Add(loader.CreateListXml(entity.WorkflowContexts));
            }

            // Attributes come after workflow contexts; the reader handles either order.
            if (entity.Attributes != null && entity.Attributes.Any())
            {
                entityXml.Add(_attributeLoader.CreateListXml(entity.Attributes, "Attributes", "Attribute"));
            }

            // serialize external references

            if (entity.ExternalRefs.Count > 0)
            {
                var externalRefsXml = new XElement("ExternalRefs");
                foreach (var eER in entity.ExternalRefs)
                {
                    // Written as attributes, yet the reader takes AppId and Id through GetString,
                    // so both forms must agree for round trips.
                    externalRefsXml.Add(
                        new XElement("ExternalRef",
                                     new XAttribute("AppId", eER.AppId),
                                     new XAttribute("Id", eER.Id)
                                     )
                    );
                }
                entityXml.Add(externalRefsXml);
            }


            if (entity.SearchResults != null)
            {
                var searchResultLoader = new SearchResultLoader();
                entityXml.Add(searchResultLoader.CreateXml(entity.SearchResults));
            }


        }



    }
}
