/*
 * Maps a Source to and from XML. Its items are split into two parallel parts: their entities go
 * into one entity set written by EntitySetLoader under ItemsEntitySet, and their keys and ids go
 * into Item elements under Items. The two parts are matched by position when read.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Xml.Linq;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.entity.loader;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;

    public class SourceLoader : LoaderBase<Source>
    {
        public SourceLoader(SessionInstance sessionInstance)
            : base(Xml.Source, Xml.Sources, sessionInstance)
        {
        }

        protected override void createFromXml(XElement sourceXml, Source source)
        {
            source.Name = sourceXml.GetString(Xml.Name);

            XElement entitySetXml = sourceXml.Element(Xml.ItemsEntitySet);
            XElement itemsXml = sourceXml.Element(Xml.Items);

            // Items are rebuilt only when both parts are present; if either element is missing, no
            // items are added.
            if (entitySetXml != null && itemsXml != null)
            {
                EntitySet entitySet = new EntitySetLoader(Session).CreateFromXml(entitySetXml);

                // itemIndex pairs the n-th Item element with the n-th entity of the set, so the
                // set must hold at least as many entities as there are Item elements.
                int itemIndex = 0;
                foreach (XElement itemXml in itemsXml.Elements(Xml.Item))
                {
                    SourceItem workingSetItem = new SourceItem();
                    workingSetItem.Key = itemXml.GetString(Xml.Key);
                    workingSetItem.ParentKey = itemXml.GetString(Xml.ParentKey);
                    workingSetItem.Id = itemXml.GetLong(Xml.Id);
                    workingSetItem.ParentId = itemXml.GetLong(Xml.ParentId);
                    workingSetItem.Entity = entitySet.Entities[itemIndex];

                    source.Items.Add(workingSetItem);

                    ++itemIndex;
                }
            }
        }

        protected override void createXml(Source source, XElement sourceXml)
        {
            sourceXml.SetValue(Xml.Name, source.Name);

            if (source.Items != null && source.Items.Count > 0)
            {
                EntitySet entitySet = new EntitySet();
                XElement itemsXml = new XElement(Xml.Items);

                EntitySetLoader entitySetLoader;

                foreach (SourceItem item in source.Items)
                {
                    XElement itemXml = new XElement(Xml.Item);
                    itemXml.SetValue(Xml.Key, item.Key);
                    itemXml.SetValue(Xml.ParentKey, item.ParentKey);
                    itemXml.SetValue(Xml.Id, item.Id);
                    itemXml.SetValue(Xml.ParentId, item.ParentId);

                    // A null entity is replaced by an empty Entity so that positions stay aligned.
                    // For items A, B (no entity) and C, the set holds three entities, and on
                    // reading B gets the empty Entity rather than null.
                    entitySet.Entities.Add(item.Entity ?? new Entity());

                    itemsXml.Add(itemXml);
                }

                entitySetLoader = new EntitySetLoader(Session);
                // The entity set element is added before the Items element; reading looks both up
                // by name, so this order only shapes the XML text.
                sourceXml.Add(entitySetLoader.CreateXml(entitySet, Xml.ItemsEntitySet));

                sourceXml.Add(itemsXml);
            }
        }

        public static class Xml
        {
            public const string Source = "Source";

            public const string Sources = "Sources";

            public const string Name = "Name";

            public const string Item = "Item";
            public const string Items = "Items";

            public const string Entity = "Entity";

            public const string Key = "Key";
            public const string ParentKey = "ParentKey";
            public const string ParentId = "ParentId";
            public const string Id = "Id";

            public const string ItemsEntitySet = "ItemsEntitySet";
        }
    }
}
