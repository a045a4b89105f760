/*
 * Converts an EntitySet to and from XML in one of two forms, chosen by the thread's
 * ServiceOptionsScope. Unless DisablePacking is set, EntityPacker packs the whole set into two
 * base64 strings; otherwise each entity is written or read through EntityLoader inside a new
 * EntityLoadScope. That scope lets an entity instance that appears more than once be written in
 * full once and afterwards as a bare ReferenceId, and it restores the same instance on read.
 * Set-level fields such as Name, DeploymentType and InstallScope are handled the same way in both
 * forms.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using System.Xml.Linq;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntitySetLoader : LoaderBase<EntitySet>
    {
        /// <summary>
        /// Only the two-argument constructor assigns EntityDefs; the others leave it null.
        /// </summary>
        public IEnumerable<EntityDef> EntityDefs { get; protected set; }

        public EntitySetLoader()
            : base("EntitySet", "EntitySets")
        {
        }

        public EntitySetLoader(SessionInstance session)
            : base("EntitySet", "EntitySets", session)
        {
            Session = session;
        }

        public EntitySetLoader(IEnumerable<EntityDef> entityDefs, SessionInstance session)
            : base("EntitySet", "EntitySets")
        {
            EntityDefs = entityDefs;
            Session = session;
        }

        protected override void createFromXml(XElement entitySetXml, EntitySet entitySet)
        {

            entitySet.Name = entitySetXml.GetString("Name");
            entitySet.PartitionName = entitySetXml.GetString("PartitionName");
            entitySet.DefaultPartitionId = entitySetXml.TryGetLong("DefaultPartitionId");
            entitySet.DeploymentType = entitySetXml.GetEnum("DeploymentType", EntitySetDeploymentType.Default);
            entitySet.InstallScope = entitySetXml.GetBool("InstallScope");

            // See if packed, if so then use new method and bypass all the rest
            if ((ThreadContext<ServiceOptionsScope>.Current == null ||
                !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking)
            )
            {
                // Packed data is used only when packing is allowed on the reading thread and both
                // Pack and Strings are non-empty; otherwise the code falls through to the Entities
                // and Remove elements, so packed XML read with packing disabled yields a set
                // without entities.
                string packStr = entitySetXml.GetString("Pack");
                if (!string.IsNullOrEmpty(packStr))
                {
                    string stringStr = entitySetXml.GetString("Strings");
                    if (!string.IsNullOrEmpty(stringStr))
                    {
                        byte[] packData = Base64.Decode(packStr);
                        byte[] stringData = Base64.Decode(stringStr);
                        var setTwo = EntityPacker.Unpack(packData, stringData);
                        // The unpacked set's references are copied into the target and the method
                        // returns, so Entities and Remove are not read in this case.
                        entitySet.CopyReferencesFrom(setTwo);
                        return;
                    }
                }
            }

            // The scope's reference maps are thread-static and shared by nested scopes, so they
            // are cleared only when the outermost scope is disposed; Entities and Remove share
            // this one scope, so a Remove entry can resolve to an instance already read from
            // Entities.
            using (new EntityLoadScope())
            {
                var loader = new EntityLoader(Session);

                var entitiesXml = entitySetXml.Element("Entities");
                if (entitiesXml != null)
                {
                    entitySet.DataSourceName = entitiesXml.GetString("DataSource");
                    entitySet.Page = entitiesXml.GetLong("Page");
                    entitySet.PageSize = entitiesXml.GetLong("PageSize");
                    entitySet.PageRecords = entitiesXml.GetLong("PageRecords");
                    entitySet.TotalRecords = entitiesXml.GetLong("TotalRecords");
                    entitySet.ExecutionMarker = entitiesXml.GetLong("Marker");
                    foreach (var entityXml in entitiesXml.Elements("Entity"))
                    {
                        var entity = loader.CreateFromXml(entityXml);
                        // An entity without a ClientId gets one: a new GUID string when Key.Id is
                        // 0, otherwise the key's string form. Removed entities are not given one.
                        if (string.IsNullOrEmpty(entity.ClientId))
                        {
                            entity.ClientId = entity.Key.Id == 0 ? System.Guid.NewGuid().ToString() : entity.Key.ToString();
                        }
                        entitySet.Entities.Add(entity);
                    }
                }

                var removeXml = entitySetXml.Element("Remove");
                if (removeXml != null)
                {
                    foreach (var removeEntityXml in removeXml.Elements("Entity"))
                    {
                        var entity = loader.CreateFromXml(removeEntityXml);
                        entitySet.Removed.Add(entity);
                    }
                }
            }
        }

        protected override void createXml(EntitySet entitySet, XElement entitySetXml)
        {
            entitySetXml.SetValue("Name", entitySet.Name ?? string.Empty);
            entitySetXml.SetValue("PartitionName", entitySet.PartitionName ?? string.Empty);
            entitySetXml.SetValue("DeploymentType", entitySet.DeploymentType);
            entitySetXml.SetValue("InstallScope", entitySet.InstallScope);
            if (entitySet.DefaultPartitionId != null)
            {
                entitySetXml.SetValue("DefaultPartitionId", entitySet.DefaultPartitionId.Value);
            }

            // See if packing is allowed and we're not disabled
            // If so, pack off as a string which is attached to the original XML.

            if ((ThreadContext<ServiceOptionsScope>.Current == null ||
                !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking)
               )
            {
                // The packed path returns after writing Pack and Strings, so no Entities or Remove
                // element is emitted.
                EntityPacker.Pack(entitySet, out byte[] data, out byte[] stringData);
                string base64 = Base64.Encode(data);
                string strBase64 = Base64.Encode(stringData);

                entitySetXml.SetValue("Pack", base64);
                entitySetXml.SetValue("Strings", strBase64);
                return;
            }

            using (new EntityLoadScope())
            {
                var loader = new EntityLoader(Session);

                // Paging fields live on the Entities element, so they are written only when the
                // set has at least one entity; reading a set without that element leaves them
                // unset.
                if (entitySet.Entities.Count > 0)
                {
                    var entitiesXml = new XElement("Entities");
                    entitiesXml.SetValue("DataSource", entitySet.DataSourceName == null ? string.Empty : entitySet.DataSourceName);
                    entitiesXml.SetValue("Page", entitySet.Page);
                    entitiesXml.SetValue("PageSize", entitySet.PageSize);
                    entitiesXml.SetValue("PageRecords", entitySet.PageRecords);
                    entitiesXml.SetValue("TotalRecords", entitySet.TotalRecords);
                    entitiesXml.SetValue("Marker", entitySet.ExecutionMarker);

                    // Example: in a fresh scope, if the same entity instance appears twice, the
                    // first CreateXml call assigns it ReferenceId 1 and writes it in full, and the
                    // second writes an Entity element carrying only ReferenceId 1; on read, the
                    // second element finds ReferenceId 1 in the scope and returns the first
                    // instance.
                    foreach (var entity in entitySet.Entities)
                    {
                        entitiesXml.Add(loader.CreateXml(entity));
                    }
                    entitySetXml.Add(entitiesXml);
                }

                if (entitySet.Removed.Count > 0)
                {
                    var deletedXml = new XElement("Remove");
                    foreach (var deleted in entitySet.Removed)
                    {
                        var remEntityXml = loader.CreateXml(deleted);
                        deletedXml.Add(remEntityXml);
                    }

                    entitySetXml.Add(deletedXml);
                }
            }
        }


    }
}
