/*
 * Builds a File from an Entity by reading named values, attaching the current FileItem of its
 * first "Attachment" entity, and settling the creation time.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.file.loader
{
    public class FileLoader
    {
        public File CreateFromEntity(Entity entity)
        {
            File file = new File();

            file.Entity = entity;
            file.ParititionId = entity.GetValueInteger("PartitionId");
            file.Id = entity.GetValueInteger("Id");
            file.Name = entity.GetValueText("Name");
            Entity attachment = entity.GetValueEntityFirst("Attachment");
            if (attachment != null)
            {
                file.FileItem = FileHelper.GetCurrentFileItemFromFileEntity(attachment);
            }

            // DateModified is preferred. When it comes back as DateTime.MinValue, the
            // CreatedDateTime value is used instead.
            file.CreatedDateTimeUtc = entity.GetValueDateTimeOrDefault("DateModified");
            if(file.CreatedDateTimeUtc == DateTime.MinValue)
            {
                file.CreatedDateTimeUtc = entity.GetValueDateTimeOrDefault("CreatedDateTime");
            }
            
            file.ResourceAccessUserName = entity.GetValueText("ResourceAccessUserName");
            file.ResourceLockToken = entity.GetValueText("ResourceLockToken");
            file.ResourceAccessStartTime = entity.GetValueDateTimeOrDefault("ResourceAccessStartTime");

            // Times before 1 January 1980 are raised to it, so an entity with neither date ends up
            // at 1980-01-01 rather than DateTime.MinValue. This clamp runs before the copy into
            // FileItem below, so the File and its FileItem carry the same value.
            DateTime minDateTime = new DateTime(1980, 1, 1);
            if(file.CreatedDateTimeUtc < minDateTime)
            {
                file.CreatedDateTimeUtc = minDateTime;
            }

            if (file.FileItem != null)
            {
                file.FileItem.CreatedDateTime = file.CreatedDateTimeUtc;
            }
            return file;
        }
    }
}
