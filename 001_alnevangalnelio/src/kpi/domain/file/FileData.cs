/*
 * Holds one file's metadata. Copy fills it from an EntityData record, and ToFileItem turns it into
 * a FileItem. Copy does not touch batchDomainKey or batchId, so callers must set those two
 * directly if they need them.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.hub;
using alnevan.galnelio.service;
using alnevan.galnelio.@file;

namespace alnevan.galnelio.kpi.domain.@file
{
    public class FileData
    {
        public long id { get; set; } = 0;
        public string fileName { get; set; }
        public string extension { get; set; }
        public string batchDomainKey { get; set; }
        public string batchId { get; set; }
        public string guid { get; set; }
        public long version { get; set; }
        public long sizeInBytes { get; set; }
        public long previewStatusId { get; set; } = 0;
        public FileData() {}

        /// <summary>
        /// Reads the record's id and its named string fields. The numeric fields use 0 as their
        /// default, so a record without Version gives version 0.
        /// </summary>
        public void Copy(EntityData entityData) {
            this.id = entityData.Id();
            this.fileName = entityData.String("FileName");
            this.extension = entityData.String("Extension");
            this.guid = entityData.String("Guid");
            this.version = entityData.IntegerOrDefault("Version", 0);
            this.sizeInBytes = entityData.IntegerOrDefault("SizeInBytes", 0);
            this.previewStatusId = entityData.IntegerOrDefault("PreviewStatusId", 0);
        }

        /// <summary>
        /// Narrows version and id to int, and in an unchecked context only the low 32 bits are
        /// kept. VersionId takes the id, not the version. A null guid becomes Guid.Empty, and any
        /// other string must parse as a Guid or the constructor throws. previewStatusId is cast
        /// straight to PreviewStatus.
        /// </summary>
        public FileItem ToFileItem() =>
            new FileItem {
                Id = this.id,
                FileName = this.fileName,
                Extension = this.extension,
                Size = this.sizeInBytes,
                Version = (int)this.version,
                VersionId = (int)this.id,
                Guid = this.guid == null ? Guid.Empty : new Guid(this.guid),
                PreviewStatus = (PreviewStatus)this.previewStatusId
            };
    }
}
