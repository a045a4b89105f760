/*
 * Converts an EntityKey to and from XML: five scalar fields (Instance, InstanceId, PartitionId,
 * Id, DomainKey) plus an optional nested CommunityKey element with the same five fields. Writer
 * and reader use the same element names, so a key written by createXml reads back through
 * createFromXml.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityKeyLoader : LoaderBase<EntityKey>
    {
        /// <summary>
        /// Chains to the session constructor with a null session, keeping the default element names
        /// Key and Keys.
        /// </summary>
        public EntityKeyLoader()
            : this(null)
        {
        }

        public EntityKeyLoader(SessionInstance session)
            : base("Key", "Keys", session)
        {
        }

        /// <summary>
        /// Lets callers serialize a key under different element names.
        /// </summary>
        public EntityKeyLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
            : base(singularXmlName, pluralXmlName, session)
        {
        }

        protected override void createFromXml(XElement keyXml, EntityKey key)
        {

            key.Instance = keyXml.GetLong("Instance");
            key.InstanceId = keyXml.GetLong("InstanceId");
            key.PartitionId = keyXml.GetLong("PartitionId");
            key.Id = keyXml.GetLong("Id");
            key.DomainKey = keyXml.GetString("DomainKey");

            var commKeyXml = keyXml.Element("CommunityKey");
            // Only one level of community key is read; the nested key's own CommunityKey is never
            // loaded.
            if (commKeyXml != null)
            {
                var communityKey = new EntityKey
                {
                    Instance = commKeyXml.GetLong("Instance"),
                    InstanceId = commKeyXml.GetLong("InstanceId"),
                    PartitionId = commKeyXml.GetLong("PartitionId"),
                    Id = commKeyXml.GetLong("Id"),
                    DomainKey = commKeyXml.GetString("DomainKey")
                };
                key.CommunityKey = communityKey;
            }

        }

        protected override void createXml(EntityKey key, XElement keyXml)
        {

            keyXml.SetValue("Instance", key.Instance);
            keyXml.SetValue("InstanceId", key.InstanceId);
            keyXml.SetValue("PartitionId", key.PartitionId);
            keyXml.SetValue("Id", key.Id);
            keyXml.SetValue("DomainKey", key.DomainKey);

            // The CommunityKey element is written only when IsInCommunity reports true; when it is
            // absent, reading leaves key.CommunityKey as the EntityKey constructor set it.
            if (key.IsInCommunity())
            {
                var commKeyXml = new XElement("CommunityKey");
                commKeyXml.SetValue("Instance", key.CommunityKey.Instance);
                commKeyXml.SetValue("InstanceId", key.CommunityKey.InstanceId);
                commKeyXml.SetValue("PartitionId", key.CommunityKey.PartitionId);
                commKeyXml.SetValue("Id", key.CommunityKey.Id);
                commKeyXml.SetValue("DomainKey", key.CommunityKey.DomainKey);
                keyXml.Add(commKeyXml);
            }
        }
    }
}
