/*
 * Maps a WorkingSet to and from XML. The working set keeps two maps of entries: one whose keys are
 * written by EntityIdentificationLoader and one whose keys are written by
 * HubEntityIdentificationLoader. createXml writes each non-empty map as its own WorkSetEntries
 * element, giving each entry's key, parent key, ids, source name and primary flag, plus the map
 * key as an Entity element when that key is not null. createFromXml walks every WorkSetEntries
 * element and rebuilds each entry through WorkingSet.AddEntry, picking the map from the Entity
 * element itself.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.entity.loader;
    using alnevan.galnelio.hub.entity;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;

    public class WorkingSetLoader : LoaderBase<WorkingSet>
    {
        public WorkingSetLoader(SessionInstance sessionInstance)
            : base(Xml.WorkingSet, Xml.WorkingSets, sessionInstance)
        {
        }

        protected override void createFromXml(XElement workingSetXml, WorkingSet workingSet)
        {
            workingSet.Name = workingSetXml.GetString(Xml.Name);

            // Both maps are read from their WorkSetEntries elements. An entry is told by its Entity
            // element: EntityIdentificationLoader always writes EntityType, while
            // HubEntityIdentificationLoader, which writes the entity data map, never does.
            foreach (XElement workingSetEntriesXml in workingSetXml.Elements(Xml.WorkingSetEntries))
            {
                // New identification loaders are made for each WorkSetEntries element and shared
                // by all entries inside it.
                EntityIdentificationLoader entityIdentificationLoader = new EntityIdentificationLoader(Session);
                HubEntityIdentificationLoader hubEntityIdentificationLoader = new HubEntityIdentificationLoader(Session);

                foreach (XElement workingSetEntryXml in workingSetEntriesXml.Elements(Xml.WorkingSetEntry))
                {
                    string key = workingSetEntryXml.GetString(Xml.Key);
                    string parentKey = workingSetEntryXml.GetString(Xml.ParentKey);
                    string id = workingSetEntryXml.GetString(Xml.Id);
                    string parentId = workingSetEntryXml.GetString(Xml.ParentId);
                    string sourceName = workingSetEntryXml.GetString(Xml.SourceName);
                    // IsPrimary falls back to false, the same default createXml passes when
                    // writing it.
                    bool isPrimary = workingSetEntryXml.GetBool(Xml.IsPrimary, false);

                    // An entry is skipped when its key, parent key, id, parent id and source name
                    // are all null or empty, and also when it has no Entity element. Because
                    // createXml omits the Entity element when the map key is null, such an entry
                    // does not come back on reading.
                    if (!string.IsNullOrEmpty(key) || !string.IsNullOrEmpty(parentKey) ||
                        !string.IsNullOrEmpty(id) || !string.IsNullOrEmpty(parentId) ||
                        !string.IsNullOrEmpty(sourceName))
                    {
                        XElement entityXml = workingSetEntryXml.Element(Xml.Entity);
                        if (entityXml != null)
                        {
                            bool isEntityData = entityXml.Attribute("EntityType") == null;
                            // For an entity entry, the same Entity object becomes both the
                            // SourceItem's entity and the key passed to AddEntry. For an
                            // entity-data entry, the SourceItem gets a fresh empty Entity and the
                            // key is built separately by the hub loader.
                            alnevan.galnelio.entity.Entity entity = isEntityData ? new alnevan.galnelio.entity.Entity() : entityIdentificationLoader.CreateFromXml(entityXml);
                            long idLong = 0;
                            long parentIdLong = 0;

                            // Ids are read as strings and parsed here; text that is not a whole
                            // number, or a missing value, leaves the id at 0, so "42" gives 42 and
                            // "abc" gives 0.
                            long.TryParse(id, out idLong);
                            long.TryParse(parentId, out parentIdLong);

                            SourceItem sourceItem = new SourceItem()
                                                            {
                                                                Key = key,
                                                                ParentKey = parentKey,
                                                                Id = idLong,
                                                                ParentId = parentIdLong,
                                                                Entity = entity
                                                            };

                            if (isEntityData)
                            {
                                workingSet.AddEntry(sourceName, sourceItem, hubEntityIdentificationLoader.CreateFromXml(entityXml), isPrimary);
                            }
                            else
                            {
                                workingSet.AddEntry(sourceName, sourceItem, entity, isPrimary);
                            }
                        }
                    }
                }
            }
        }

        protected override void createXml(WorkingSet workingSet, XElement workingSetXml)
        {
            workingSetXml.SetValue(Xml.Name, workingSet.Name);

            // The map keyed by Entity is written first as one WorkSetEntries element; reading does
            // not depend on this order, because each entry is recognized by its Entity element.
            if (workingSet.WorkingSetInfoByEntity != null && workingSet.WorkingSetInfoByEntity.Any())
            {
                XElement workingSetEntriesXml = new XElement(Xml.WorkingSetEntries);

                EntityIdentificationLoader entityIdentificationLoader = new EntityIdentificationLoader(Session);

                foreach (var pair in workingSet.WorkingSetInfoByEntity)
                {
                    var entity = pair.Key;
                    var workingSetEntry = pair.Value;

                    // Entries with a null value are left out of the XML entirely.
                    if (workingSetEntry != null)
                    {
                        XElement workingSetEntryXml = new XElement(Xml.WorkingSetEntry);

                        workingSetEntryXml.SetValue(Xml.Key, workingSetEntry.Key);
                        workingSetEntryXml.SetValue(Xml.ParentKey, workingSetEntry.ParentKey);
                        // Id and ParentId are written from the entry's numeric values and parsed
                        // back to longs on reading.
                        workingSetEntryXml.SetValue(Xml.Id, workingSetEntry.Id);
                        workingSetEntryXml.SetValue(Xml.ParentId, workingSetEntry.ParentId);
                        workingSetEntryXml.SetValue(Xml.SourceName, workingSetEntry.SourceName);
                        workingSetEntryXml.SetValue(Xml.IsPrimary, workingSetEntry.IsPrimary, false);

                        if (entity != null)
                        {
                            XElement entityXml = entityIdentificationLoader.CreateXml(entity, Xml.Entity);
                            workingSetEntryXml.Add(entityXml);
                        }

                        workingSetEntriesXml.Add(workingSetEntryXml);
                    }
                }

                workingSetXml.Add(workingSetEntriesXml);
            }

            // The entity-data map gets a second, separate WorkSetEntries element, so XML holding
            // both maps has two such siblings, and createFromXml walks both.
            if (workingSet.WorkingSetInfoByEntityData != null && workingSet.WorkingSetInfoByEntityData.Any())
            {
                XElement workingSetEntriesXml = new XElement(Xml.WorkingSetEntries);

                HubEntityIdentificationLoader entityIdentificationLoader = new HubEntityIdentificationLoader(Session);

                foreach (var pair in workingSet.WorkingSetInfoByEntityData)
                {
                    var entity = pair.Key;
                    var workingSetEntry = pair.Value;

                    if (workingSetEntry != null)
                    {
                        XElement workingSetEntryXml = new XElement(Xml.WorkingSetEntry);

                        workingSetEntryXml.SetValue(Xml.Key, workingSetEntry.Key);
                        workingSetEntryXml.SetValue(Xml.ParentKey, workingSetEntry.ParentKey);
                        workingSetEntryXml.SetValue(Xml.Id, workingSetEntry.Id);
                        workingSetEntryXml.SetValue(Xml.ParentId, workingSetEntry.ParentId);
                        workingSetEntryXml.SetValue(Xml.SourceName, workingSetEntry.SourceName);
                        workingSetEntryXml.SetValue(Xml.IsPrimary, workingSetEntry.IsPrimary, false);

                        if (entity != null)
                        {
                            // This variable has the same name as in the first block but holds a
                            // HubEntityIdentificationLoader, so these Entity elements are read
                            // back through that loader into the entity-data map.
                            XElement entityXml = entityIdentificationLoader.CreateXml(entity, Xml.Entity);
                            workingSetEntryXml.Add(entityXml);
                        }

                        workingSetEntriesXml.Add(workingSetEntryXml);
                    }
                }

                workingSetXml.Add(workingSetEntriesXml);
            }
        }

        public static class Xml
        {
            public const string WorkingSet = "WorkingSet";

            public const string WorkingSets = "WorkingSets";

            public const string Name = "Name";

            public const string Key = "Key";

            public const string KeyedEntity = "KeyedEntity";
            public const string KeyedEntities = "KeyedEntities";

            /// <summary>
            /// The element names are WorkSetEntry and WorkSetEntries, although the constants are
            /// named WorkingSetEntry and WorkingSetEntries; reading and writing both use these
            /// values, so changing them changes the format in both directions.
            /// </summary>
            public const string WorkingSetEntry = "WorkSetEntry";
            public const string WorkingSetEntries = "WorkSetEntries";
            public const string Id = "Id";
            public const string ParentId = "ParentId";
            public const string SourceName = "SourceName";
            public const string ParentKey = "ParentKey";
            public const string Entity = "Entity";
            public const string IsPrimary = "IsPrimary";
        }
    }
}
