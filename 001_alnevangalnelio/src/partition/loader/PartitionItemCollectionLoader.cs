/*
 * Converts PartitionItem trees to and from XML, including each item's entity definitions, its
 * child items and an optional parent item. CreateFromXml and CreateXml handle the outer collection
 * and pass each item to CreateItemFromXml and CreateItemXml. Those two recurse through the Parent
 * and PartitionItems elements, so one call writes or reads a whole linked structure. The loader
 * holds no state, and callers can share the static Instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition.loader
{
    public class PartitionItemCollectionLoader
    {
        /// <summary>
        /// The loader has no fields, so this one object can serve all callers.
        /// </summary>
        public static readonly PartitionItemCollectionLoader Instance = new PartitionItemCollectionLoader();

        /// <summary>
        /// Reads only direct PartitionItem children, and CreateItemFromXml handles the nested
        /// items. Items is always a new list, which is empty when there are no items.
        /// </summary>
        public PartitionItemCollection CreateFromXml (XElement partitionItemCollectionXml)
        {
            var partitionItemCollection = new PartitionItemCollection {
				Items = new List<PartitionItem> ()
			};
            foreach (var partitionItemXml in partitionItemCollectionXml.Elements ("PartitionItem"))
            {
                partitionItemCollection.Items.Add (CreateItemFromXml (partitionItemXml));
            }

            return partitionItemCollection;
        }

        /// <summary>
        /// The outer element is named PartitionItems, the same name CreateItemXml uses for an
        /// item's children. A null Items list gives an empty element.
        /// </summary>
        public XElement CreateXml (PartitionItemCollection partitionItemCollection)
        {
            var xml = new XElement ("PartitionItems");
            if (partitionItemCollection.Items != null)
            {
                foreach (var item in partitionItemCollection.Items)
                {
                    xml.Add (CreateItemXml (item));
                }
            }
            return xml;
        }

        PartitionItemEntityDef createEntityDefFromXml (XElement entityDefXml)
        {
            return new PartitionItemEntityDef {
                AppName = entityDefXml.GetString ("AppName"),
                EntityDefName = entityDefXml.GetString ("EntityDefName"),
            };
        }

        /// <summary>
        /// Both attributes are always written, and null names become empty strings.
        /// </summary>
        XElement createEntityDefXml (PartitionItemEntityDef entityDef)
        {
            return new XElement ("EntityDef",
                new XAttribute ("AppName", entityDef.AppName ?? string.Empty),
                new XAttribute ("EntityDefName", entityDef.EntityDefName ?? string.Empty)
            );
        }

        /// <summary>
        /// Children and EntityDefs start as empty lists and are filled only when their elements
        /// exist, so readers never see them as null. Type and AccessLevel are read with App and
        /// Deactivated passed to GetEnum as defaults.
        /// </summary>
        public PartitionItem CreateItemFromXml (XElement partitionItemXml)
        {
            var partitionItem = new PartitionItem {
                AppName = partitionItemXml.GetString ("AppName"),
                ListName = partitionItemXml.GetString ("ListName"),
                Name = partitionItemXml.GetString ("Name"),
                Children = new List<PartitionItem>(),
                DataViewName = partitionItemXml.GetString ("DataViewName"),
                DomainKey = partitionItemXml.GetString ("DomainKey"),
                DomainPartitionId = partitionItemXml.GetLong ("DomainPartitionId"),
                DomainShareId = partitionItemXml.GetGuid ("DomainShareId"),
                EntityDefName = partitionItemXml.GetString ("EntityDefName"),
                EntityDefs = new List<PartitionItemEntityDef>(),
                EntityId = partitionItemXml.GetLong ("EntityId"),
                IconUri = partitionItemXml.GetString ("IconUri"),
                IsItemContainer = partitionItemXml.GetBool ("IsItemContainer"),
                DomainPartitionChildCount = partitionItemXml.GetLong ("DomainPartitionChildCount"),
                AppPartitionChildCount = partitionItemXml.GetLong ("AppPartitionChildCount"),
                SubPartitionChildCount = partitionItemXml.GetLong ("SubPartitionChildCount"),
				Label = partitionItemXml.GetString ("Label"),
                Number = partitionItemXml.GetString ("Number"),
                PartitionId = partitionItemXml.GetLong ("PartitionId"),
                Type = partitionItemXml.GetEnum (
                    "Type",
                    PartitionItemType.App
                ),
                Path = partitionItemXml.GetString ("Path"),
                AccessLevel = partitionItemXml.GetEnum ("AccessLevel", AccessLevelRole.Deactivated)
            };
            
			// The parent is stored wrapped, as in <Parent><PartitionItem .../></Parent>.
			// Descendants searches at any depth and First takes the earliest match in document
			// order. A Parent element holding no PartitionItem therefore makes First throw
			// InvalidOperationException.
			var parentXml = partitionItemXml.Element ("Parent");
			if (parentXml != null)
			{
                partitionItem.Parent = CreateItemFromXml (parentXml.Descendants ("PartitionItem").First());
			} 

			var entityDefsXml = partitionItemXml.Element ("EntityDefs");
            if (entityDefsXml != null)
            {
                foreach (var edXml in entityDefsXml.Elements ("EntityDef"))
                {
                    partitionItem.EntityDefs.Add (createEntityDefFromXml (edXml));
                }
            }

            // Each child is read with this same method, so nested children and parents are rebuilt
            // to any depth.
            var childrenXml = partitionItemXml.Element ("PartitionItems");
            if (childrenXml != null)
            {
                foreach (var childXml in childrenXml.Elements ("PartitionItem"))
                {
                    partitionItem.Children.Add (CreateItemFromXml (childXml));
                }
            }

            return partitionItem;
        }

        /// <summary>
        /// Scalar fields become attributes. XAttribute does not accept a null value, so every null
        /// string is written as an empty string.
        /// </summary>
        public XElement CreateItemXml (PartitionItem partitionItem)
        {
            var partitionItemXml = new XElement ("PartitionItem",
				new XAttribute ("AppName", partitionItem.AppName ?? string.Empty),
				new XAttribute ("ListName", partitionItem.ListName ?? string.Empty),
                new XAttribute ("Name", partitionItem.Name ?? string.Empty),
                new XAttribute ("DataViewName", partitionItem.DataViewName ?? string.Empty),
				new XAttribute ("DomainKey", partitionItem.DomainKey ?? string.Empty),
                new XAttribute ("DomainPartitionId", partitionItem.DomainPartitionId),
                new XAttribute ("DomainShareId", partitionItem.DomainShareId),
                new XAttribute ("EntityDefName", partitionItem.EntityDefName ?? string.Empty),
                new XAttribute ("EntityId", partitionItem.EntityId),
                new XAttribute ("IconUri", partitionItem.IconUri ?? string.Empty),
                new XAttribute ("IsItemContainer", partitionItem.IsItemContainer),
                new XAttribute ("DomainPartitionChildCount", partitionItem.DomainPartitionChildCount),
                new XAttribute ("AppPartitionChildCount", partitionItem.AppPartitionChildCount),
                new XAttribute ("SubPartitionChildCount", partitionItem.SubPartitionChildCount),
                new XAttribute ("Label", partitionItem.Label ?? string.Empty),
                new XAttribute ("Number", partitionItem.Number ?? string.Empty),
                new XAttribute ("PartitionId", partitionItem.PartitionId),
                new XAttribute ("Type", partitionItem.Type),
                new XAttribute ("Path", partitionItem.Path ?? string.Empty),
                new XAttribute ("AccessLevel", partitionItem.AccessLevel)
            );

			// The parent is written in full, with its own parent, entity defs and children, in the
			// wrapped form that CreateItemFromXml reads back.
			if (partitionItem.Parent != null)
			{
			    var parentXml = new XElement ("Parent");
			    parentXml.Add (CreateItemXml(partitionItem.Parent));
			    partitionItemXml.Add (parentXml);
			}

			// Null and empty lists both produce no EntityDefs element, and the reader turns either
			// case back into an empty list.
			if (partitionItem.EntityDefs != null && partitionItem.EntityDefs.Count > 0)
            {
                var entityDefsXml = new XElement ("EntityDefs");
                foreach (var entityDef in partitionItem.EntityDefs)
                {
                    entityDefsXml.Add (createEntityDefXml (entityDef));
                }
                partitionItemXml.Add (entityDefsXml);
            }

            // Children go under a nested PartitionItems element, and each child recurses through
            // this method.
            if (partitionItem.Children != null && partitionItem.Children.Count > 0)
            {
                var childXml = new XElement ("PartitionItems");
                foreach (var child in partitionItem.Children)
                {
                    childXml.Add (CreateItemXml(child));
                }
                partitionItemXml.Add (childXml);
            }

            return partitionItemXml;
        }
    }
}
