/*
 * Converts loaded EntityData records into TemplateConfiguration, TemplateConfigurationItem and
 * FileItem objects, so it is the read side of TemplateConfigurationExtension. Each level returns
 * null for null input, and nested entities are converted by the helper for their level.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.feature.embeddedworksheet
{
    public static class EntityDataExtension
    {
        public static TemplateConfiguration ToTemplateConfiguration(this EntityData data)
        {
            if (data == null)
            {
                return null;
            }

            // The initializer runs after the constructor, so when "Templates" is absent
            // ToConfigurationItems returns null and replaces the empty list the constructor
            // created.
            return new TemplateConfiguration
            {
                Key = new EntityKey(data),
                AppName = data.String("AppName"),
                Templates = ToConfigurationItems(data.Entities("Templates"))                
            };
        }

        public static TemplateConfigurationItem ToTemplateConfigurationItem(this EntityData data)
        {
            if (data == null)
            {
                return null;
            }

            TemplateConfigurationStatus status;

            // Status falls back to Active when the text is missing or cannot be parsed by
            // Enum.TryParse, which also accepts numeric strings. Version defaults to 1 and
            // IsDefault to false. LastModifiedDateTime defaults to the current local time.
            return new TemplateConfigurationItem()
            {
                Key = new EntityKey(data),
                Name = data.String("Name"),
                Description = data.String("Description"),
                Type = new TemplateConfigurationType() {
                    Id = data.String("TypeId"),
                    Name = data.String("TypeName") },
                Status = Enum.TryParse(data.String("Status"), out status) ?
                            status : TemplateConfigurationStatus.Active,
                Version = data.IntegerOrDefault("Version", 1),
                IsDefault = data.BooleanOrDefault("IsDefault", false),
                LastModifiedDateTime = data.DateTimeOrDefault("LastModifiedDateTime", DateTime.Now),
                FileData = FileEntityToFileItem(data.Entity("FileData"))
            };
        }

        /// <summary>
        /// Returns null for a null sequence and an empty list for an empty one. The item converter
        /// returns null only for a null entity, and such entries are skipped.
        /// </summary>
        private static IList<TemplateConfigurationItem> ToConfigurationItems(IEnumerable<EntityData> entities)
        {
            if (entities == null)
            {
                return null;
            }

            var items = new List<TemplateConfigurationItem>();
            foreach (EntityData entity in entities)
            {
                TemplateConfigurationItem item = ToTemplateConfigurationItem(entity);
                if (item != null)
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// The file details are read from the nested "CurrentFile" entity; if either level is
        /// missing, the result is null. FileId and Size default to 0. PreviewStatus is Pending when
        /// PreviewStatusId is empty; otherwise the stored integer is cast to PreviewStatus.
        /// </summary>
        private static FileItem FileEntityToFileItem(EntityData fileEntity)
        {
            if (fileEntity == null)
            {
                return null;
            }

            var file = fileEntity.Entity("CurrentFile");
            if (file != null)
            {
                return new FileItem
                {
                    Guid = file.Guid("Guid"),
                    FileName = file.String("FileName"),
                    Id = file.Id(),
                    FileId = file.IntegerOrDefault("FileId", 0),
                    Extension = file.String("Extension"),
                    VersionId = 1000000,
                    PreviewStatus = file.IsEmpty("PreviewStatusId") ? PreviewStatus.Pending : (PreviewStatus)file.Integer("PreviewStatusId"),
                    Size = file.IntegerOrDefault("SizeInBytes", 0)
                };
            }

            return null;
        }
    }
}
