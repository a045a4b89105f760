/*
 * Reads and writes only an entity's identifying fields and its key, not the attributes, workflow
 * contexts, external refs or search results that EntityLoader handles. CreateFromXml builds the
 * entity directly, and createXml writes the matching elements; in both directions the key goes
 * through EntityKeyLoader. It never consults EntityLoadScope, so a repeated ReferenceId gives a
 * separate entity instance.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityIdentificationLoader : LoaderBase<Entity>
    {
        public EntityIdentificationLoader(SessionInstance session)
            : base("Entity", "Entities", session)
        {

        }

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
            // A missing Key element, or a null result from EntityKeyLoader, falls back to an empty
            // EntityKey, so the entity always gets a non-null key.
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

            // EntityType.Default is passed as the fallback for an absent or unrecognized
            // EntityType value.
            entity.EntityType = EnumHelper<EntityType>.Parse(entityXml.GetString("EntityType"),
                                                             EntityType.Default);
            entity.Deleted = entityXml.GetBool("Deleted");
            entity.SourceApp = entityXml.GetString("SourceApp");
            // Hub paths are stored under the element names _initialHubPath and _hubPath, not the
            // HubPath element that EntityLoader uses, so the two loaders' XML does not carry these
            // fields the same way.
            entity._initialHubPath = entityXml.GetString("_initialHubPath");
            entity._hubPath = entityXml.GetString("_hubPath");

            // CurrencyRateId is applied only when the text parses as a long; a missing or
            // non-numeric value leaves the entity's rate id as it was.
            if (long.TryParse(entityXml.GetString("CurrencyRateId"), out var currencyRateId))
            {
                entity.CurrencyRateId(currencyRateId);
            }

            return entity;
        }

        /// <summary>
        /// Empty because CreateFromXml is overridden and fills the entity itself.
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
            entityXml.SetValue("CurrencyRateId", entity.CurrencyRateId());
            entityXml.SetValue("_initialHubPath", entity._initialHubPath);
            entityXml.SetValue("_hubPath", entity._hubPath);

            // ClientId, TransformIdentifier and PartitionClientId are written only when non-empty,
            // and ReferenceId only when positive, so those elements may be absent when the XML is
            // read back.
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

            // The key is always appended, which lets CreateFromXml find a Key element for anything
            // this method wrote.
            var keyXml = new EntityKeyLoader().CreateXml(entity.Key);
            entityXml.Add(keyXml);
        }
    }
}
