/*
 * Reads and writes the identifying part of an EntityData: its EntityDef, key, hub path, transform
 * identifier, last remove instance and access level. EntityData is built through a constructor
 * that takes the definition and the key parts, so the public CreateFromXml is overridden to
 * construct and fill the object directly, and the protected createFromXml hook is left empty.
 * createXml writes the same values and nests the key through EntityKeyLoader.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class HubEntityIdentificationLoader : LoaderBase<EntityData>
    {
        public HubEntityIdentificationLoader(SessionInstance session)
            : base("Entity", "Entities", session)
        {
        }

        public override EntityData CreateFromXml(XElement appResourceXml)
        {
            var root = appResourceXml;
            var entityDef = root.GetString("EntityDef");
            var clientId = root.GetString("ClientId");
            EntityKey entityKey = null;
            var key = root.Element("Key");
            if (key != null)
            {
                entityKey = new EntityKeyLoader().CreateFromXml(key);
            }
            // A missing Key element falls back to a new EntityKey, so the entity is still
            // constructed, using that default key's Id, Instance, InstanceId, PartitionId and
            // DomainKey.
            if (entityKey == null)
            {
                entityKey = new EntityKey();
            }
            var entity = new EntityData(entityDef, entityKey.Id, entityKey.Instance, entityKey.InstanceId, entityKey.PartitionId, entityKey.DomainKey);
            entity.TransformIdentifier(root.GetString("TransformIdentifier"));
            entity.HubPath(root.GetString("HubPath"));
            long lastRemoveInstance;
            // Absent or non-numeric text fails TryParse and leaves LastRemoveInstance unset
            // instead of throwing; AccessLevel below follows the same rule.
            if (long.TryParse(root.GetString("LastRemoveInstance"), out lastRemoveInstance) )
            {
                entity.LastRemoveInstance(lastRemoveInstance);
            }
            Int32 acl;
            if (Int32.TryParse(root.GetString("AccessLevel"), out acl))
            {
                entity.AccessLevel(acl);
            }

            return entity;
        }

        /// <summary>
        /// Left empty because CreateFromXml above builds the entity itself and never calls this
        /// hook.
        /// </summary>
        override protected void createFromXml(XElement entityXml, EntityData entity)
        {
        }

        override protected void createXml(EntityData entity, XElement entityXml)
        {
            entityXml.SetValue("EntityDef", entity.EntityDef());
            entityXml.SetValue("HubPath", entity.HubPath());
            entityXml.SetValue("LastRemoveInstance", entity.LastRemoveInstance());
            // AccessLevel is nullable and is written only when set, matching the reader, which
            // sets it only when the value parses.
            if (entity.AccessLevel().HasValue)
            {
                entityXml.SetValue("AccessLevel", entity.AccessLevel());
            }
            if (!String.IsNullOrEmpty(entity.TransformIdentifier()))
            {
                entityXml.SetValue("TransformIdentifier", entity.TransformIdentifier());
            }

            // The key is rebuilt from the entity and added as a child element through the same
            // EntityKeyLoader the reader uses.
            var entityKeyLoader = new EntityKeyLoader();
            var entityKey = new EntityKey(entity);
            var key = entityKeyLoader.CreateXml(entityKey);
            
            entityXml.Add(key);
        }
    }

}
