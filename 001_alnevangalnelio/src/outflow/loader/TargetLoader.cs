/*
 * Converts a Target to and from XML. createXml writes the name and an Items element with one Item
 * per target item, holding its references and optional file details. It then writes an EntitySet
 * element, built by EntitySetLoader from the items' entities in the same order. createFromXml
 * reads the entity set first and gives the Nth Item element the Nth entity. Element names come
 * from the Xml class, and the base receives Target and Targets.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    public class TargetLoader : LoaderBase<Target>
    {
        // ------------------------------------------------------------------
        #region Constructor
        // ------------------------------------------------------------------
        public TargetLoader(SessionInstance session)
            : base(Xml.Target, Xml.Targets)
        {
        }
        #endregion // Constructor

        // ------------------------------------------------------------------
        #region private member functions
        // ------------------------------------------------------------------
        protected override void createFromXml(XElement targetXml, Target target)
        {
            target.Name = targetXml.GetString(Xml.Name);

            XElement itemsXml = targetXml.Element(Xml.Items);
            // The entity set is read before the items because an Item element carries no entity of
            // its own; each item finds its entity by position in this set.
            XElement entitySetXml = targetXml.Element(Xml.EntitySet);
            EntitySet entitySet = new EntitySetLoader(Session)
                .CreateFromXml(entitySetXml);

            // Position counter into entitySet.Entities. It advances once per Item element, so the
            // Nth Item is paired with the Nth entity, the same order createXml writes them in.
            // Example: the third Item gets Entities[2].
            int i = 0;
            foreach (XElement itemXml in itemsXml.Elements(Xml.Item))
            {
                Entity entity = entitySet.Entities[i];
                // The item's Id comes from its entity's key, not from the XML.
                TargetItem item = new TargetItem
                {
                    Entity = entity,
                    Id = entity.Key.Id
                };
                i++;
                XElement referencesXml = itemXml.Element(Xml.References);
                // References are optional; an Item without them gets none added.
                if (referencesXml != null)
                {
                    foreach (XElement referenceXml in referencesXml.Elements(Xml.Reference))
                    {
                        referenceXml.GetLong(Xml.TargetItemId);
                        string type = referenceXml.GetString(Xml.Type);
                        string description = referenceXml.GetString(Xml.Description);
                        long fileId = referenceXml.GetLong(Xml.FileId);

                        TargetItemReference reference = new TargetItemReference
                        {
                            Type = type,
                            Description = description,
                            FileId = fileId
                        };
                        XElement fileItemXml = referenceXml.Element(Xml.FileItem);
                        // FileItem is optional, and when it is absent the reference's FileItem is
                        // left unset. The FileId read here is separate from the reference's own
                        // FileId, and both are kept.
                        if (fileItemXml != null)
                        {
                            long xmlFileId = fileItemXml.GetLong(Xml.FileId);
                            string fileName = fileItemXml.GetString(Xml.FileName);
                            string createdByDisplayName = fileItemXml.GetString(Xml.CreatedByDisplayName);
                            DateTime createdDateTime = fileItemXml.GetDateTime(Xml.CreatedDateTime);
                            long pageCount = fileItemXml.GetLong(Xml.PageCount);
                            long sizeInBytes = fileItemXml.GetLong(Xml.SizeInBytes);

                            TargetFileItem fileItem = new TargetFileItem
                            {
                                FileId = xmlFileId,
                                FileName = fileName,
                                CreatedByDisplayName = createdByDisplayName,
                                CreatedDateTime = createdDateTime,
                                PageCount = pageCount,
                                SizeInBytes = sizeInBytes
                            };
                            reference.FileItem = fileItem;
                        }
                        item.References.Add(reference);
                    }
                }
                target.Items.Add(item);
            }
        }
        
        protected override void createXml(Target target, XElement targetXml)
        {
            targetXml.SetValue(Xml.Name, target.Name);

            // Collects each item's entity in the order the Item elements are written, which is
            // what lets createFromXml pair them by position.
            EntitySet targetItemsEntitySet = new EntitySet();
            XElement itemsXml = new XElement(Xml.Items);
            foreach (TargetItem item in target.Items)
            {
                // Writes one Item element per target item, even when it has no references, keeping
                // the Item elements in step with the entities added alongside them.
                XElement targetItemXml = new XElement(Xml.Item);
                targetItemsEntitySet.AddEntity(item.Entity);
                itemsXml.Add(targetItemXml);
                // A null or empty References list writes no References element, which
                // createFromXml reads back as no references.
                if (item.References != null && item.References.Any())
                {
                    XElement referencesXml = new XElement(Xml.References);
                    foreach (TargetItemReference reference in item.References)
                    {
                        XElement referenceXml = new XElement(Xml.Reference);
                        referenceXml.SetValue(Xml.Type, reference.Type);
                        referenceXml.SetValue(Xml.Description, reference.Description);
                        referenceXml.SetValue(Xml.FileId, reference.FileId);
                        // File details are nested only when present, matching the optional
                        // FileItem read in createFromXml.
                        if (reference.FileItem != null)
                        {
                            XElement fileItemXml = new XElement(Xml.FileItem);
                            fileItemXml.SetValue(Xml.FileId, reference.FileItem.FileId);
                            fileItemXml.SetValue(Xml.FileName, reference.FileItem.FileName);
                            fileItemXml.SetValue(Xml.CreatedByDisplayName, reference.FileItem.CreatedByDisplayName);
                            fileItemXml.SetValue(Xml.CreatedDateTime, reference.FileItem.CreatedDateTime);
                            fileItemXml.SetValue(Xml.PageCount, reference.FileItem.PageCount);
                            fileItemXml.SetValue(Xml.SizeInBytes, reference.FileItem.SizeInBytes);
                            referenceXml.Add(fileItemXml);
                        }
                        referencesXml.Add(referenceXml);
                    }
                    targetItemXml.Add(referencesXml); 
                }
            }
            // The entity set is serialised only after every item has been visited, so it holds all
            // the items' entities, and it is appended after Items.
            XElement entitySetXml = new EntitySetLoader(Session).CreateXml(targetItemsEntitySet);
            targetXml.Add(itemsXml);
            targetXml.Add(entitySetXml);
        }

        /// <summary>
        /// Element names shared by both directions, so reading and writing stay in agreement.
        /// </summary>
        private static class Xml
        {
            public const string Target = "Target";
            public const string Targets = "Targets";
            public const string Name = "Name";
            public const string Items = "Items";
            public const string Item = "Item";
            public const string EntitySet = "EntitySet";
            public const string Reference = "Reference";
            public const string References = "References";
            public const string Id = "Id";
            public const string TargetItemId = "TargetItemId";
            public const string Description = "Description";
            public const string Type = "Type";
            public const string FileId = "FileId";
            public const string FileItem = "FileItem";
            public const string FileName = "FileName";
            public const string CreatedByDisplayName = "CreatedByDisplayName";
            public const string CreatedDateTime = "CreatedDateTime";
            public const string PageCount = "PageCount";
            public const string SizeInBytes = "SizeInBytes";
        }
        #endregion // private member functions
    }
}
