/*
 * Converts entity-flow resources and their nested parts between objects and XML. Each loader
 * overrides a read method and a write method, and both call the base first before handling their
 * own named values and optional child elements. Nested parts are handed to other loaders: an
 * instance holds a source flow, a flow holds mappings, and a mapping holds mapping items,
 * alongside entity keys, conditions and reference settings. Parts backed by property collections
 * are written with `Properties.CreateXml` and rebuilt by constructing a `PropertyCollection` from
 * the element. Because reading finds children by element name, every name written on save must
 * match the one looked up on load.
 */
using alnevan.galnelio.appresource;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowInstanceLoader : AppResourceLoaderBase<EntityFlowInstance>
    {
        /// <summary>
        /// The process-options loader writes flows with `CreateXml(item)` and reads them back as
        /// `EntityFlow` elements, so it relies on the first name passed to the base being the
        /// element name.
        /// </summary>
        public EntityFlowInstanceLoader() : base("EntityFlowInstance", "EntityFlowInstances")
        {
        }

        protected override void createFromXml(XElement entityFlowInstanceXml, EntityFlowInstance entityFlowInstance)
        {
            // The base reads its values first, and the lines below only add the fields specific to
            // an instance.
            base.createFromXml(entityFlowInstanceXml, entityFlowInstance);

            entityFlowInstance.Name = entityFlowInstanceXml.GetString("Name");
            entityFlowInstance.TargetApplication = entityFlowInstanceXml.GetString("TargetApplication");
            entityFlowInstance.TargetAppList = entityFlowInstanceXml.GetString("TargetAppList");
            entityFlowInstance.DomainShareId = entityFlowInstanceXml.GetString("DomainShareId");
            entityFlowInstance.EntityId = entityFlowInstanceXml.GetLong("EntityId");
            entityFlowInstance.EntityIds = entityFlowInstanceXml.GetString("EntityIds");
            entityFlowInstance.GroupPath = entityFlowInstanceXml.GetString("GroupPath");
            entityFlowInstance.TargetPartitionId = entityFlowInstanceXml.GetLong("TargetPartitionId");

            // Unlike the two flags below, this read passes no fallback value.
            entityFlowInstance.ReturnNewEntity = entityFlowInstanceXml.GetBool("ReturnNewEntity");
            // A missing flag loads as false, and saving writes a null flag as false, so a null
            // value comes back as false after a round trip.
            entityFlowInstance.IsMultiProcess = entityFlowInstanceXml.GetBool("IsMultiProcess", false);
            entityFlowInstance.ReferenceIds = entityFlowInstanceXml.GetString("ReferenceIds");

            entityFlowInstance.HubPath = entityFlowInstanceXml.GetString("HubPath");
            entityFlowInstance.TargetHubPath = entityFlowInstanceXml.GetString("TargetHubPath");
            entityFlowInstance.TargetStartStep = entityFlowInstanceXml.GetString("TargetStartStep");

            entityFlowInstance.IsDestinationDocumentSaved = entityFlowInstanceXml.GetBool("IsDestinationDocumentSaved", false);

            // Each optional child below is only assigned when its element exists, so an absent
            // element leaves the property as the new instance had it.
            var mapXml = entityFlowInstanceXml.Element("EntityTransformMap");
            if (mapXml != null)
            {
                var mapProps = new property.PropertyCollection(mapXml);
                // The transform map is rebuilt from the raw property collection of the element. On
                // save that collection's own `CreateXml()` output is added, so it must produce an
                // element named `EntityTransformMap` for this lookup to find it.
                entityFlowInstance.EntityTransformMap = new EntityFlowEntityTransformResultCollection(mapProps);
            }


            var sourceEntityFlowXml = entityFlowInstanceXml.Element("SourceEntityFlow");
            if (sourceEntityFlowXml != null)
            {
                // A nested flow is parsed by a fresh `EntityFlowLoader`, which reads it with the
                // same rules as a top-level flow.
                entityFlowInstance.SourceEntityFlow = new EntityFlowLoader().CreateFromXml(sourceEntityFlowXml);
            }

            var entityKeyXml = entityFlowInstanceXml.Element("EntityKey");
            if (entityKeyXml != null)
            {
                // `EntityKey` and `UpdateEntityKey` share one format and are told apart only by
                // their element names.
                entityFlowInstance.EntityKey = new EntityKeyLoader().CreateFromXml(entityKeyXml);
            }

            var updateEntityKeyXml = entityFlowInstanceXml.Element("UpdateEntityKey");
            if (updateEntityKeyXml != null)
            {
                entityFlowInstance.UpdateEntityKey = new EntityKeyLoader().CreateFromXml(updateEntityKeyXml);
            }
        }

        protected override void createXml(EntityFlowInstance entityFlowInstance, XElement entityFlowInstanceXml)
        {
            base.createXml(entityFlowInstance, entityFlowInstanceXml);

            entityFlowInstanceXml.SetValue("Name", entityFlowInstance.Name);
            entityFlowInstanceXml.SetValue("TargetApplication", entityFlowInstance.TargetApplication);
            entityFlowInstanceXml.SetValue("TargetAppList", entityFlowInstance.TargetAppList);
            entityFlowInstanceXml.SetValue("DomainShareId", entityFlowInstance.DomainShareId);
            entityFlowInstanceXml.SetValue("EntityId", entityFlowInstance.EntityId);
            entityFlowInstanceXml.SetValue("EntityIds", entityFlowInstance.EntityIds);
            entityFlowInstanceXml.SetValue("GroupPath", entityFlowInstance.GroupPath);
            entityFlowInstanceXml.SetValue("TargetPartitionId", entityFlowInstance.TargetPartitionId);

            entityFlowInstanceXml.SetValue("ReturnNewEntity", entityFlowInstance.ReturnNewEntity);
            // Null is written as false here, matching the false fallback used when loading.
            entityFlowInstanceXml.SetValue("IsMultiProcess", entityFlowInstance.IsMultiProcess ?? false);
            entityFlowInstanceXml.SetValue("ReferenceIds", entityFlowInstance.ReferenceIds);

            entityFlowInstanceXml.SetValue("HubPath", entityFlowInstance.HubPath);
            entityFlowInstanceXml.SetValue("TargetHubPath", entityFlowInstance.TargetHubPath);
            entityFlowInstanceXml.SetValue("TargetStartStep", entityFlowInstance.TargetStartStep);

            entityFlowInstanceXml.SetValue("IsDestinationDocumentSaved", entityFlowInstance.IsDestinationDocumentSaved);

            // The map is only written when present, and loading treats a missing element as no
            // map.
            if (entityFlowInstance.EntityTransformMap != null)
            {
                var mapXml = entityFlowInstance.EntityTransformMap.Properties.CreateXml();
                entityFlowInstanceXml.Add(mapXml);

            }

            // One key loader serves both keys. The write order of `EntityKey`, `SourceEntityFlow`
            // and `UpdateEntityKey` differs from the read order, which is harmless because reading
            // looks each child up by name.
            var entityKeyLoader = new EntityKeyLoader();
            if (entityFlowInstance.EntityKey != null)
            {
                entityFlowInstanceXml.Add(entityKeyLoader.CreateXml(entityFlowInstance.EntityKey, "EntityKey"));
            }
            if (entityFlowInstance.SourceEntityFlow != null)
            {
                var eftLoader = new EntityFlowLoader();
                entityFlowInstanceXml.Add(eftLoader.CreateXml(entityFlowInstance.SourceEntityFlow, "SourceEntityFlow"));
            }

            if (entityFlowInstance.UpdateEntityKey != null)
            {
                entityFlowInstanceXml.Add(entityKeyLoader.CreateXml(entityFlowInstance.UpdateEntityKey, "UpdateEntityKey"));
            }
        }
    }

    public class EntityFlowLoader : AppResourceLoaderBase<EntityFlow>
    {
        public EntityFlowLoader() : base("EntityFlow", "EntityFlows")
        {

        }

        /// <summary>
        /// Reads a flow's scalar settings and then its optional children, which are reference
        /// settings, a `Where` condition list, mappings and four property-collection parts.
        /// </summary>
        protected override void createFromXml(XElement entityFlowXml, EntityFlow entityFlow)
        {

            base.createFromXml(entityFlowXml, entityFlow);

            entityFlow.Name = entityFlowXml.GetString("Name");
            entityFlow.Label = entityFlowXml.GetString("Label");
            entityFlow.SourceEntityDef = entityFlowXml.GetString("SourceEntityDef");
            entityFlow.TargetEntityDef = entityFlowXml.GetString("TargetEntityDef");
            entityFlow.TargetAppGroup = entityFlowXml.GetString("TargetAppGroup");
            entityFlow.TargetView = entityFlowXml.GetString("TargetView");
            entityFlow.DefaultTargetView = entityFlowXml.GetString("DefaultTargetView");
            entityFlow.TargetWorkflow = entityFlowXml.GetString("TargetWorkflow");
            entityFlow.TargetStartStep = entityFlowXml.GetString("TargetStartStep");
            entityFlow.SourceView = entityFlowXml.GetString("SourceView");
            entityFlow.ExistingItemsDataSource = entityFlowXml.GetString("ExistingItemsDataSource");
            // A flow without a `Disabled` value loads as enabled.
            entityFlow.Disabled = entityFlowXml.GetBool("Disabled", false);

            var referenceXml = entityFlowXml.Element("EntityFlowReferenceSettings");
            if (referenceXml != null)
            {
                entityFlow.ReferenceLinkingSettings = new EntityFlowReferenceSettingsLoader().CreateFromXml(referenceXml);
            }

            var whereXml = entityFlowXml.Element("Where");
            if (whereXml != null)
            {
                // The conditions are parsed by the condition loader, and the result is stored as
                // the flow's `Where` list.
                entityFlow.Where = new condition.loader.ConditionalLoader().CreateListFromXml(whereXml, false);
            }


            var mappingsXml = entityFlowXml.Element("Mappings");
            if (mappingsXml != null)
            {
                // The mapping sequence is materialized with `ToList` so the flow holds a concrete
                // list.
                entityFlow.Mappings = new EntityFlowMappingLoader().CreateListFromXml(mappingsXml).ToList();
            }
            // On save these parts are written with the prefix `EntityFlow`, and here they are read
            // from `EntityFlow.PostActions`, `EntityFlow.New`, `EntityFlow.Existing` and
            // `EntityFlow.ProcessMap`, with the bare part name passed to the collection. The
            // prefix and the part names must stay in step on both sides.
            var postActionsXml = entityFlowXml.Element("EntityFlow.PostActions");
            if (postActionsXml != null)
            {
                var props = new property.PropertyCollection(postActionsXml, "PostActions");
                entityFlow.PostActions = new EntityFlowActionDirectiveCollection(props);
            }

            var newDirectiveXml = entityFlowXml.Element("EntityFlow.New");
             if (newDirectiveXml != null)
            {
                var props = new property.PropertyCollection(newDirectiveXml, "New");
                // `New` and `Existing` both become an `EntityFlowProcessDirective`, and only the
                // element name decides which property receives which.
                entityFlow.NewDirective = new EntityFlowProcessDirective(props);
            }

           var existingDirectiveXml = entityFlowXml.Element("EntityFlow.Existing");
             if (existingDirectiveXml != null)
            {
                var props = new property.PropertyCollection(existingDirectiveXml, "Existing");
                entityFlow.ExistingDirective = new EntityFlowProcessDirective(props);
            }

            var processMapXml = entityFlowXml.Element("EntityFlow.ProcessMap");
             if (processMapXml != null)
            {
                var props = new property.PropertyCollection(processMapXml, "ProcessMap");
                entityFlow.ProcessMap = new EntityFlowProcessMap(props);
            }
        }

        protected override void createXml(EntityFlow entityFlow, XElement entityFlowXml)
        {
            base.createXml(entityFlow, entityFlowXml);

            entityFlowXml.SetValue("Name", entityFlow.Name);
            entityFlowXml.SetValue("Label", entityFlow.Label);
            entityFlowXml.SetValue("SourceEntityDef", entityFlow.SourceEntityDef);
            entityFlowXml.SetValue("TargetEntityDef", entityFlow.TargetEntityDef);
            entityFlowXml.SetValue("TargetAppGroup", entityFlow.TargetAppGroup);
            entityFlowXml.SetValue("TargetView", entityFlow.TargetView);
            entityFlowXml.SetValue("DefaultTargetView", entityFlow.DefaultTargetView);
            entityFlowXml.SetValue("TargetWorkflow", entityFlow.TargetWorkflow);
            entityFlowXml.SetValue("TargetStartStep", entityFlow.TargetStartStep);
            entityFlowXml.SetValue("SourceView", entityFlow.SourceView);
            entityFlowXml.SetValue("ExistingItemsDataSource", entityFlow.ExistingItemsDataSource);
            entityFlowXml.SetValue("Disabled", entityFlow.Disabled);


            if (entityFlow.ReferenceLinkingSettings != null)
            {
                var loader = new EntityFlowReferenceSettingsLoader();
                // Reference settings are written under the element name
                // `EntityFlowReferenceSettings`, the same name the load side looks for.
                entityFlowXml.Add(loader.CreateXml(entityFlow.ReferenceLinkingSettings, "EntityFlowReferenceSettings"));
            }


            if (entityFlow.Where != null)
            {
                var loader = new condition.loader.ConditionalLoader();
                // The condition list is wrapped in a `Where` element, which the load side expects.
                entityFlowXml.Add(loader.CreateXmlFromList(entityFlow.Where, "Where"));
            }

            //Mapping
            if (entityFlow.Mappings != null)
            {
                var loader = new EntityFlowMappingLoader();
                entityFlowXml.Add(loader.CreateListXml(entityFlow.Mappings, "Mappings"));
            }

            // An empty post-action collection is not written at all. After reloading,
            // `PostActions` keeps whatever a new flow starts with instead of an empty collection.
            if (entityFlow.PostActions != null && entityFlow.PostActions.Count() > 0)
            {
                var xml = entityFlow.PostActions.Properties.CreateXml("EntityFlow");
                entityFlowXml.Add(xml);
            }

            if (entityFlow.NewDirective != null)
            {
                var xml = entityFlow.NewDirective.Properties.CreateXml("EntityFlow");
                entityFlowXml.Add(xml);
            }
            if (entityFlow.ExistingDirective != null)
            {
                var xml = entityFlow.ExistingDirective.Properties.CreateXml("EntityFlow");
                entityFlowXml.Add(xml);
            }
            if (entityFlow.ProcessMap != null)
            {
                var xml = entityFlow.ProcessMap.Properties.CreateXml("EntityFlow");
                entityFlowXml.Add(xml);
            }
        }
    }

    public class EntityFlowMappingItemLoader : AppResourceLoaderBase<EntityFlowMappingItem>
    {
        public EntityFlowMappingItemLoader() : base("MappingItem", "MappingItems")
        {

        }

        protected override void createFromXml(XElement entityFlowMappingItemXml, EntityFlowMappingItem entityFlowMappingItem)
        {

            base.createFromXml(entityFlowMappingItemXml, entityFlowMappingItem);

            // Beyond the base values, a mapping item carries only its `Transform` string.
            entityFlowMappingItem.Transform = entityFlowMappingItemXml.GetString("Transform");
        }

        protected override void createXml(EntityFlowMappingItem entityFlowMappingItem, XElement entityFlowMappingItemXml)
        {

            base.createXml(entityFlowMappingItem, entityFlowMappingItemXml);

            entityFlowMappingItemXml.SetValue("Transform", entityFlowMappingItem.Transform);
        }
    }

    public class EntityFlowMappingLoader : AppResourceLoaderBase<EntityFlowMapping>
    {
        public EntityFlowMappingLoader() : base("Mapping", "Mappings")
        {
        }

        protected override void createFromXml(XElement entityFlowMappingXml, EntityFlowMapping entityFlowMapping)
        {

            base.createFromXml(entityFlowMappingXml, entityFlowMapping);

            entityFlowMapping.Name = entityFlowMappingXml.GetString("Name");
            // A missing or default mapping type loads as `Default`. The save side passes the same
            // `Default` to `SetValue`.
            entityFlowMapping.MappingType = entityFlowMappingXml.GetEnum<EntityFlowMappingType>("MappingType", EntityFlowMappingType.Default);

            var mappingItemsXml = entityFlowMappingXml.Element("MappingItems");
            if (mappingItemsXml != null)
            {
                // The loaded items are appended to the list the new mapping already holds rather
                // than replacing it.
                entityFlowMapping.MappingItems.AddRange(new EntityFlowMappingItemLoader().CreateListFromXml(mappingItemsXml));
            }
        }

        protected override void createXml(EntityFlowMapping entityFlowMapping, XElement entityFlowMappingXml)
        {

            base.createXml(entityFlowMapping, entityFlowMappingXml);

            entityFlowMappingXml.SetValue("Name", entityFlowMapping.Name);
            entityFlowMappingXml.SetValue("MappingType", entityFlowMapping.MappingType, EntityFlowMappingType.Default);
            // Items are written under `MappingItems`, the element name the load side reads.
            if (entityFlowMapping.MappingItems != null)
            {
                var loader = new EntityFlowMappingItemLoader();
                entityFlowMappingXml.Add(loader.CreateListXml(entityFlowMapping.MappingItems, "MappingItems"));
            }
        }
    }

    /// <summary>
    /// Unlike the other loaders here, this one derives from `LoaderBase` and makes no base call in
    /// its read or write methods. It handles the flows, the application infos, a partition id and
    /// the reference entity.
    /// </summary>
    public class EntityFlowProcessOptionsLoader : galnelio.loader.LoaderBase<EntityFlowProcessOptions>
    {
        public EntityFlowProcessOptionsLoader() : base("EntityFlowProcessOptions", "EntityFlowProcessOptions")
        {
        }

        protected override void createFromXml(XElement appResourceXml, EntityFlowProcessOptions appResource)
        {

            // Each `EntityFlow` child is parsed separately and added to the existing `EntityFlows`
            // collection, so an absent wrapper leaves that collection as it was.
            var eftsXml = appResourceXml.Element("EntityFlows");
            if (eftsXml != null)
            {
                var loader = new EntityFlowLoader();
                foreach (var item in eftsXml.Elements("EntityFlow"))
                {
                    appResource.EntityFlows.Add(loader.CreateFromXml(item));
                }
            }

            var appInfosXml = appResourceXml.Element("AppInfos");
            if (appInfosXml != null)
            {
                // The app-info loader is given this loader's session. A null result leaves
                // `AppInfos` unassigned.
                var loader = new app.loader.AppInfoLoader(this.Session);
                var appInfos = loader.CreateListFromXml(appInfosXml);
                if(appInfos!=null)
                appResource.AppInfos = appInfos.ToList();
            }

            appResource.EntityPartitionId = appResourceXml.GetLong("EntityPartitionId");


            // `References` is held as a string value. When it is absent the result is null and
            // nothing is parsed. A present value must be well-formed XML, because `XElement.Parse`
            // throws on anything else.
            var refXml = appResourceXml.GetString("References", null);
            if (refXml != null)
            {
                // The entity loader is created with a null session, and the save side does the
                // same.
                var loader = new EntityLoader((session.SessionInstance)null);
                appResource.References = loader.CreateFromXml(XElement.Parse(refXml));
            }
        }

        protected override void createXml(EntityFlowProcessOptions appResource, XElement appResourceXml)
        {

            // Flows are only written when at least one exists. Each is created with the loader's
            // default element name, which the load side reads back as `EntityFlow` children of
            // `EntityFlows`.
            if(appResource.EntityFlows.Count>0)
            {
                var loader = new EntityFlowLoader();
                var efts = new XElement("EntityFlows");
                foreach (var item in appResource.EntityFlows)
                {
                    efts.Add(loader.CreateXml(item));
                }
                appResourceXml.Add(efts);
            }

            // App infos are skipped when the list is null or empty. Load then leaves `AppInfos`
            // unset rather than empty.
            if (appResource.AppInfos != null && appResource.AppInfos.Any())
            {
                var loader = new app.loader.AppInfoLoader(this.Session);
                var apps = loader.CreateListXml(appResource.AppInfos);
                appResourceXml.Add(apps);

            }

            // The partition id is always written, unlike the optional parts around it.
            appResourceXml.SetValue("EntityPartitionId", appResource.EntityPartitionId);

            if (appResource.References != null)
            {
                var loader = new EntityLoader((session.SessionInstance)null);
                var entityXml = loader.CreateXml(appResource.References);
                 // References is stored as the entity XML serialized into a string value, and
                 // loading parses that string back into an entity, so both directions have to
                 // agree on this shape.
                 appResourceXml.SetValue("References", entityXml.ToString());
            }
        }
    }
}
