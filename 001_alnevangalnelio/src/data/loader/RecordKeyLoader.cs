/*
 * Reads and writes a RecordKey: three numeric parts plus an optional community key. The community
 * key sits inside a CommunityKey element and is converted by EntityKeyLoader.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using EntityXml = alnevan.galnelio.entity.loader.EntityXml;

namespace alnevan.galnelio.data.loader
{
    public class RecordKeyLoader
    {
        public RecordKey CreateFromXml(XElement keyXml)
        {
            RecordKey key = new RecordKey()
            {
                Instance = keyXml.GetLong(EntityXml.Instance),
                InstanceId = keyXml.GetLong(EntityXml.InstanceId),
                Id = keyXml.GetLong(EntityXml.Id)
            };

            // The community key is read only when both the CommunityKey element and its inner Key
            // child exist. Otherwise CommunityKey stays as the new RecordKey set it.
            XElement communityXml = keyXml.Element(EntityXml.CommunityKey);
            if (communityXml != null)
            {
                XElement communityKeyXml = communityXml.Element(EntityXml.Key);
                if (communityKeyXml != null)
                {
                    key.CommunityKey = new EntityKeyLoader().CreateFromXml(communityKeyXml);
                }
            }

            return key;
        }

        public XElement CreateXml(RecordKey key)
        {
            XElement keyXml = new XElement(EntityXml.Key);
            // 0L is passed as the default for each of the three numeric parts.
            keyXml.SetValue(EntityXml.Instance, key.Instance, 0L);
            keyXml.SetValue(EntityXml.InstanceId, key.InstanceId, 0L);
            keyXml.SetValue(EntityXml.Id, key.Id, 0L);

            // Written only when IsInCommunity returns true, and wrapped in a CommunityKey element,
            // which is where the reader looks for it.
            if (key.IsInCommunity())
            {
                XElement communityKeyXml = new XElement(EntityXml.CommunityKey);
                communityKeyXml.Add(new EntityKeyLoader().CreateXml(key.CommunityKey));
                keyXml.Add(communityKeyXml);
            }
            return keyXml;
        }
    }
}
