/*
 * Converts reference data between stored EntityData records, bare Entity keys and the client
 * Reference and CompositeReferenceItem models. New uploads are built from a FileItem with fixed
 * starting values. Stored records are read back into a Reference, and a document-source reference
 * can have some of its fields pulled from its source entity through paths that the visual's
 * document-source definitions configure. CreateReferenceEntityData turns a Reference back into a
 * record and writes a default timestamp and identifier back onto the Reference it is given. The
 * composite readers call the single-reference reader for each nested item, and both directions
 * share GetReferenceDisplayValue.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.@file;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using FileHelper = alnevan.galnelio.hub.file.FileHelper;
using DateTime = System.DateTime;
using alnevan.galnelio.reference.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.reference
{
    public static class ReferenceHelper
    {
	    /// <summary>
	    /// Copies the id, partition, instance, instance id and entity definition into a new key;
	    /// with null data the returned Entity has no key assigned by this method.
	    /// </summary>
	    public static Entity CreateEntityReferenceFromEntityData(EntityData data)
	    {
		    var reference = new Entity();
		    if (data != null)
		    {
			    reference.Key = new EntityKey();
			    reference.Key.Id = data.Id();
			    reference.Key.PartitionId = data.PartitionId();
			    reference.Key.Instance = data.Instance();
			    reference.Key.InstanceId = data.InstanceId();
			    reference.EntityDef = data.EntityDef();
		    }
		    return reference;
	    }

		//Creates an Entity document for upload to server
		public static EntityData CreateReference(FileItem fileItem, long partitionId, 
			string creatorDomainKey, bool copyFileItem = false, bool includeOnSend = true)
		{
			// Every call gets a new Identifier GUID, so two calls with the same file produce two
			// distinct records; both timestamps use local DateTime.Now.
			var entityData = new EntityData();
			entityData.EntityDef("alnevan_Reference.alnevan_ReferenceBase");
			entityData.PartitionId(partitionId);
			entityData.DateTime("SourceLastUpdated", DateTime.Now);
			entityData.Guid("Identifier", Guid.NewGuid());
			entityData.DateTime("CreatedDateTime", DateTime.Now);
			entityData.String("PreviewStatus", "Uploaded");
			entityData.String("CreatorDomainKey", creatorDomainKey);
			entityData.String("CreateSource", "User");
			entityData.String("Description", fileItem.FileName);
			entityData.String("DisplayValue", fileItem.FileName);
			entityData.Boolean("IncludeOnSend", includeOnSend);
			// The markup flag takes the same argument as IncludeOnSend; there is no separate
			// parameter for it.
			entityData.Boolean("IncludeMarkupOnSend", includeOnSend);
			entityData.Boolean("IsCurrent", true);
			entityData.Boolean("IsCurrentDisplay", true);
			entityData.String("ReferenceType", "SupportingDocument");
			// The file record is nested under SourceFile, and copyFileItem is passed through to
			// FileHelper.CreateFile unchanged.
			var fileData = FileHelper.CreateFile(fileItem, partitionId, copyFileItem);
			entityData.Add("SourceFile", fileData);

			return entityData;
		}

		public static Reference CreateReference(EntityData entityData, References visual)
		{
			// Size is assigned only when the record holds one, so a missing value leaves the
			// Reference's own default in place.
			var size = entityData.IntegerOrNull("SizeInBytes");
			var referenceItem = new Reference();
			if (size.HasValue)
			{
				referenceItem.SizeInBytes = size;
			}
			referenceItem.Key.Id = entityData.Id();
			referenceItem.Key.PartitionId = entityData.PartitionId();
			// A record without an Identifier gets a fresh GUID on each read, so reading the same
			// record twice yields two different identifiers.
			referenceItem.Identifier = entityData.GuidOrDefault("Identifier", Guid.NewGuid());
			referenceItem.ReferenceType = entityData.String("ReferenceType");
			referenceItem.Description = entityData.String("Description");
			referenceItem.CreateSource = entityData.String("CreateSource");
			// This must follow the ReferenceType, Description and CreateSource assignments,
			// because GetReferenceDisplayValue reads those three fields.
			referenceItem.DisplayValue = ReferenceHelper.GetReferenceDisplayValue(referenceItem);
			var sourceEntityData = entityData.Entity("SourceEntity");
			if (sourceEntityData != null)
			{
				referenceItem.SourceEntityData = sourceEntityData;
			}
			referenceItem.IncludeOnSend = entityData.BooleanOrDefault("IncludeOnSend", false);
			referenceItem.IncludeMarkupOnSend = entityData.BooleanOrDefault("IncludeMarkupOnSend", false);
			// A missing SourceLastUpdated falls back to the current local time.
			referenceItem.SourceLastUpdated = entityData.DateTimeOrDefault("SourceLastUpdated", DateTime.Now);
			referenceItem.OriginalInstanceId = entityData.IntegerOrDefault("OriginalInstanceId", 0);
			referenceItem.IsComposite = entityData.BooleanOrDefault("IsComposite", false);
			// Unlike the neighbouring flags, IsCurrent is read with no fallback value.
			referenceItem.IsCurrent = entityData.Boolean("IsCurrent");
			// IsCurrentDisplay defaults to true, while the other flags read here default to false.
			referenceItem.IsCurrentDisplay = entityData.BooleanOrDefault("IsCurrentDisplay", true);
			referenceItem.IsRemoved = entityData.BooleanOrDefault("IsRemoved", false);
			referenceItem.CompositeRequiresRender = entityData.BooleanOrDefault("CompositeRequiresRender", false);
			referenceItem.IsTemplate = entityData.BooleanOrDefault("IsTemplate", false);
			referenceItem.IsDocumentSource = entityData.BooleanOrDefault("IsDocumentSource", false);
			
			// The branches are exclusive: a document-source reference takes metadata from its
			// source entity and never gets SourceFile set here, while any other reference gets
			// SourceFile only.
			if (referenceItem.IsDocumentSource)
			{
				// If the source entity, the visual or its document-source list is missing, the
				// overrides are skipped and the values read from the record stay.
				if (sourceEntityData != null && visual != null && visual.DocumentSources() != null)
				{
					var defs = visual.DocumentSources();
					var entityDef = sourceEntityData.EntityDef();
					// The first document source whose EntityDef equals the source entity's
					// definition wins; later matches are ignored.
					var docSource = defs.FirstOrDefault(ds => ds.EntityDef().Equals(entityDef));
					if (docSource != null)
					{
						var paths = docSource.ReferencesPaths();
						if (paths != null && paths.Any())
						{
							foreach (var path in paths)
							{
								var pathValue = path.Path();
								// An empty path is skipped so it cannot overwrite a value already
								// read from the record.
								if (String.IsNullOrEmpty(pathValue)) continue;
								var colName = path.ReferencesColumnName();
								// Each path resolves against the source entity, and columns not
								// listed below are ignored; for example, a path tagged PageCount
								// sets PageCount from ResolveInteger on that path.
								switch (colName)
								{
									case ReferencesColumnName.Description:
										var descr = sourceEntityData.ResolveString(pathValue);
										referenceItem.Description = descr;
										break;
									case ReferencesColumnName.IsCurrent:
										var isCurrent = sourceEntityData.ResolveBoolean(pathValue);
										referenceItem.IsCurrent = isCurrent;
										break;
									case ReferencesColumnName.PageCount:
										var pageCount = sourceEntityData.ResolveInteger(pathValue);
										referenceItem.PageCount = pageCount;
										break;
									case ReferencesColumnName.SizeInBytes:
										var sizeInBytes = sourceEntityData.ResolveInteger(pathValue);
										referenceItem.SizeInBytes = sizeInBytes;
										break;
								}
							}
						}
					}
				}
			}
			else
			{
				var sourceFileData = entityData.Entity("SourceFile");
				if (sourceFileData != null)
				{
					var sourceFileItem = FileHelper.CreateSourceFileFromEntityData(sourceFileData);
					referenceItem.SourceFile = sourceFileItem;
				}
			}
			return referenceItem;
		}

		public static Reference CreateCompositeReference(EntityData entityData, References visual)
		{
		    // The reference itself is built first, with document-source rules applied, and the
		    // composite items are then appended to its Items list.
		    var referenceItem = CreateReference(entityData, visual);

			if (entityData.HasAttribute("CompositeReferenceItems", true))
			{
				//Get all the referenced documents
				foreach (var itemData in entityData.Entities("CompositeReferenceItems"))
				{
					// Each item gets the same visual, so its nested reference resolves document
					// sources the same way as the parent.
					var item = ReferenceHelper.CreateCompositeReferenceItemFromEntityData(itemData, visual);
					referenceItem.Items.Add(item);
				}
			}
			return referenceItem;
		}

        /// <summary>
        /// ReferenceType is compared in upper case: "view" or "View" returns CreateSource,
        /// "SupportingDocument" returns Description, and a null or empty type also returns
        /// Description.
        /// </summary>
        public static string GetReferenceDisplayValue(Reference referenceItem)
        {
            var displayValue = string.Empty;

                var referenceType = referenceItem.ReferenceType;
                var description = referenceItem.Description;
                var createSource = referenceItem.CreateSource;

                if (!string.IsNullOrEmpty(referenceType))
                {
                    if (referenceType.ToUpper().Equals("VIEW"))
                    {
                        displayValue = createSource;
                    }
                    else
                    {
                        displayValue = description;
                    }
                }
                else
                {
                    displayValue = description;
                }
            
            return displayValue;
        }

        public static EntityData CreateReferenceEntityData(Reference referenceItem, long partitionId)
        {
			var entityData = new EntityData();
			entityData.EntityDef("alnevan_Reference.alnevan_ReferenceBase");
			entityData.PartitionId(partitionId);
            //Ensure SourceLastUpdated has a value
            if (referenceItem.SourceLastUpdated == DateTime.MinValue)
            {
                referenceItem.SourceLastUpdated = DateTime.UtcNow;
            }
            entityData.DateTime("SourceLastUpdated", referenceItem.SourceLastUpdated);

            //Assign an Identifier if empty
            if (referenceItem.Identifier != Guid.Empty)
            {
                entityData.Guid("Identifier", referenceItem.Identifier);
            }
            else
            {
                referenceItem.Identifier = Guid.NewGuid();
                entityData.Guid("Identifier", referenceItem.Identifier);
            }
            entityData.Integer("OriginalInstanceId", referenceItem.OriginalInstanceId);
            
            //if this is being created by a source call and extracted the SourceFile.FileName will be set.

            if (referenceItem.SourceFile != null && referenceItem.SourceFile.FileName != null)
            {
                var fileData = FileHelper.CreateFile(referenceItem.SourceFile, partitionId, true);
                entityData.Add("SourceFile", fileData);
            }

            entityData.String("CreatorDomainKey", referenceItem.CreatorDomainKey);
            entityData.String("ReferenceType", referenceItem.ReferenceType);
            entityData.String("CreateSource", referenceItem.CreateSource);
            entityData.String("Description", referenceItem.Description);
            var value = GetReferenceDisplayValue(referenceItem);
            entityData.String("DisplayValue", value);
            entityData.Boolean("IncludeOnSend", referenceItem.IncludeOnSend);
            entityData.Boolean("IncludeMarkupOnSend", referenceItem.IncludeMarkupOnSend);
            entityData.DateTime("SourceLastUpdated", referenceItem.SourceLastUpdated);
            // Raw SourceEntityData takes priority; otherwise only the first entity in the
            // SourceEntity set is written, as a stub holding its definition, domain key, id and
            // partition.
            if (referenceItem.SourceEntityData != null)
            {
                entityData.Add("SourceEntity", referenceItem.SourceEntityData);
            }
            else if (referenceItem.SourceEntity != null && referenceItem.SourceEntity.Entities.Count > 0)
            {
                var sourceEntity = referenceItem.SourceEntity.Entities[0];
                var sourceEntityData = new EntityData();
                sourceEntityData.EntityDef(sourceEntity.EntityDef);
                sourceEntityData.DomainKey(sourceEntity.Key.DomainKey);
                sourceEntityData.Id(sourceEntity.Key.Id);
                sourceEntityData.PartitionId(sourceEntity.Key.PartitionId);
                entityData.Add("SourceEntity", sourceEntityData);
            }

            // Same priority as the source entity, but this stub holds no domain key.
            if (referenceItem.ReferenceEntityData != null)
            {
                entityData.Add("ReferenceEntity", referenceItem.ReferenceEntityData);
            }
            else if (referenceItem.ReferenceEntity != null && referenceItem.ReferenceEntity.Entities.Count > 0)
            {
                var refEntity = referenceItem.ReferenceEntity.Entities[0];
                var refEntityData = new EntityData();
                refEntityData.EntityDef(refEntity.EntityDef);
                refEntityData.Id(refEntity.Key.Id);
                refEntityData.PartitionId(refEntity.Key.PartitionId);
                entityData.Add("ReferenceEntity", refEntityData);
            }

            entityData.Boolean("IsComposite", referenceItem.IsComposite);
            entityData.Boolean("IsCurrent", referenceItem.IsCurrent);
            entityData.Boolean("IsCurrentDisplay", referenceItem.IsCurrentDisplay);
            entityData.Boolean("IsRemoved", referenceItem.IsRemoved);
            entityData.Boolean("CompositeRequiresRender", referenceItem.CompositeRequiresRender);
            entityData.Boolean("IsTemplate", referenceItem.IsTemplate);
            entityData.Boolean("IsDocumentSource", referenceItem.IsDocumentSource);

            return entityData;
        }

        /// <summary>
        /// Wraps an already-built reference record in a composite-item record;
        /// ReferenceOriginalInstanceId comes from that record's InstanceId, so the record passed in
        /// should carry one.
        /// </summary>
        public static EntityData CreateCompositeReferenceItemEntityData(CompositeReferenceItem item, EntityData referenceEntityData,
                                                                        long partitionId)
        {
            var entityData = new EntityData();
			entityData.EntityDef("alnevan_Reference.alnevan_CompositeItem");
			entityData.PartitionId(partitionId);
            entityData.Add("Reference", referenceEntityData);
            entityData.Integer("ReferenceOriginalInstanceId", referenceEntityData.InstanceId());
            entityData.Integer("DisplayOrder", item.DisplayOrder);
            entityData.Integer("SizeInBytes", item.SizeInBytes);
            return entityData;
        }

        /// <summary>
        /// Reads back what CreateCompositeReferenceItemEntityData writes; null input returns an
        /// item with no key assigned here.
        /// </summary>
        public static CompositeReferenceItem CreateCompositeReferenceItemFromEntityData(EntityData entityData,
                                                                                        References visual)
        {
            var item = new CompositeReferenceItem();
            if (entityData != null)
            {
                item.Key = new EntityKey();
                item.Key.Id = entityData.Id();
                item.Key.PartitionId = entityData.PartitionId();
                item.ReferenceOriginalInstanceId = entityData.IntegerOrDefault("ReferenceOriginalInstanceId", 0);
                // The stored integer is cast to int for DisplayOrder, and a missing value becomes
                // 0.
                item.DisplayOrder = (int) entityData.IntegerOrDefault("DisplayOrder", 0);
                item.Rerender = entityData.BooleanOrDefault("Rerender", false);
                var refEntityData = entityData.Entity("Reference");
                if (refEntityData != null)
                {
                    // The nested record goes through CreateReference, so document-source overrides
                    // apply to it as well.
                    item.ItemReference = ReferenceHelper.CreateReference(refEntityData, visual);
                }
            }
            return item;
        }
    }
}
