/*
 * Converts StorageFile objects to and from XML through LoaderBase, using StorageFile as the name
 * for one item and StorageFiles for a list. createFromXml reads every field, using TryGetLong for
 * nullable ids so that a missing value stays null, and it checks that the attribute exists before
 * reading the nullable enum and date fields. createXml writes the same set back, and the Xml class
 * holds every name so both directions agree.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;
using alnevan.galnelio.storage;


namespace alnevan.galnelio.storage.loader
{
  public class StorageFileLoader : LoaderBase<StorageFile>
  {
    public StorageFileLoader() : base(Xml.StorageFile, Xml.StorageFiles) { }

    protected override void createFromXml(XElement storageFileXml, StorageFile storageFile)
    {
      storageFile.DataCenterId = storageFileXml.GetLong(Xml.DataCenterId);
      storageFile.Id = storageFileXml.GetLong(Xml.Id);
      storageFile.StorageId = storageFileXml.GetLong(Xml.StorageId);
      // TryGetLong gives null when the value is absent, which suits the nullable
      // StorageEncryptionId; the attachment, domain, message and page-count ids below are read the
      // same way.
      storageFile.StorageEncryptionId = storageFileXml.TryGetLong(Xml.StorageEncryptionId);
      storageFile.FileName = storageFileXml.GetString(Xml.FileName);
      storageFile.SizeInBytes = storageFileXml.GetLong(Xml.SizeInBytes);
      storageFile.Checksum = storageFileXml.GetString(Xml.Checksum);
      storageFile.IsEncrypted = storageFileXml.GetBool(Xml.IsEncrypted);
      storageFile.IsAlnevanDocument = storageFileXml.GetBool(Xml.IsAlnevanDocument);
      storageFile.IsActive = storageFileXml.GetBool(Xml.IsActive);
      storageFile.AlnevanPersonMessageAttachmentId = storageFileXml.TryGetLong(Xml.AlnevanPersonMessageAttachmentId);
      storageFile.DomainId = storageFileXml.TryGetLong(Xml.DomainId);
      storageFile.AlnevanPersonMessageId = storageFileXml.TryGetLong(Xml.AlnevanPersonMessageId);

      // PreviewStatus is set only when the attribute exists, so a file without one keeps it null
      // instead of getting the Unavailable fallback handed to GetEnum.
      if (storageFileXml.Attribute(Xml.PreviewStatus) != null)
        storageFile.PreviewStatus = storageFileXml.GetEnum<PreviewStatus>(Xml.PreviewStatus, PreviewStatus.Unavailable);

      storageFile.PdfPageCount = storageFileXml.TryGetLong(Xml.PdfPageCount);

      // The same presence check applies here, so a missing attribute leaves the status null rather
      // than Failed.
      if (storageFileXml.Attribute(Xml.SecurityScanstatus) != null)
        storageFile.SecurityScanstatus = storageFileXml.GetEnum<SecurityScanStatus>(Xml.SecurityScanstatus, SecurityScanStatus.Failed);

      // A missing date leaves the property null; CreatedDateTime below is read without a check
      // because it is not nullable.
      if (storageFileXml.Attribute(Xml.LastSecurityScanDate) != null)
        storageFile.LastSecurityScanDate = storageFileXml.GetDateTime(Xml.LastSecurityScanDate);

      storageFile.Comment = storageFileXml.GetString(Xml.Comment);
      storageFile.CreatedDateTime = storageFileXml.GetDateTime(Xml.CreatedDateTime);
      storageFile.CreatedByDisplayName = storageFileXml.GetString(Xml.CreatedByDisplayName);
    }

    protected override void createXml(StorageFile storageFile, XElement storageFileXml)
    {
      // Non-nullable numbers and flags pass 0 or false to SetValue as an extra default argument,
      // while nullable and string values use the two-argument form.
      storageFileXml.SetValue(Xml.DataCenterId, storageFile.DataCenterId, 0);
      storageFileXml.SetValue(Xml.Id, storageFile.Id, 0);
      storageFileXml.SetValue(Xml.StorageId, storageFile.StorageId, 0);
      storageFileXml.SetValue(Xml.StorageEncryptionId, storageFile.StorageEncryptionId);
      storageFileXml.SetValue(Xml.FileName, storageFile.FileName);
      storageFileXml.SetValue(Xml.SizeInBytes, storageFile.SizeInBytes, 0);
      storageFileXml.SetValue(Xml.Checksum, storageFile.Checksum);
      storageFileXml.SetValue(Xml.IsEncrypted, storageFile.IsEncrypted, false);
      storageFileXml.SetValue(Xml.IsAlnevanDocument, storageFile.IsAlnevanDocument, false);
      storageFileXml.SetValue(Xml.IsActive, storageFile.IsActive, false);
      // These three are written as nullable values, and createFromXml reads them back only when
      // their attribute is present.
      storageFileXml.SetValue(Xml.PreviewStatus, storageFile.PreviewStatus);
      storageFileXml.SetValue(Xml.PdfPageCount, storageFile.PdfPageCount);
      storageFileXml.SetValue(Xml.SecurityScanstatus, storageFile.SecurityScanstatus);
      storageFileXml.SetValue(Xml.LastSecurityScanDate, storageFile.LastSecurityScanDate);
      storageFileXml.SetValue(Xml.Comment, storageFile.Comment);
      storageFileXml.SetValue(Xml.CreatedDateTime, storageFile.CreatedDateTime);
      storageFileXml.SetValue(Xml.CreatedByDisplayName, storageFile.CreatedByDisplayName);
      storageFileXml.SetValue(Xml.AlnevanPersonMessageAttachmentId, storageFile.AlnevanPersonMessageAttachmentId);
      storageFileXml.SetValue(Xml.DomainId, storageFile.DomainId);
      storageFileXml.SetValue(Xml.AlnevanPersonMessageId, storageFile.AlnevanPersonMessageId);
    }

    /// <summary>
    /// The names shared by createFromXml and createXml; changing one changes the stored format for
    /// reading and writing alike.
    /// </summary>
    public class Xml
    {
      public const string StorageFile = "StorageFile";
      public const string StorageFiles = "StorageFiles";
      public const string DataCenterId = "DataCenterId";
      public const string Id = "Id";
      public const string StorageId = "StorageId";
      public const string StorageEncryptionId = "StorageEncryptionId";
      public const string FileName = "FileName";
      public const string SizeInBytes = "SizeInBytes";
      public const string Checksum = "Checksum";
      public const string IsEncrypted = "IsEncrypted";
      public const string IsAlnevanDocument = "IsAlnevanDocument";
      public const string PreviewStatus = "PreviewStatus";
      public const string PdfPageCount = "PdfPageCount";
      public const string SecurityScanstatus = "SecurityScanstatus";
      public const string LastSecurityScanDate = "LastSecurityScanDate";
      public const string Comment = "Comment";
      public const string IsActive = "IsActive";
      public const string CreatedDateTime = "CreatedDateTime";
      public const string CreatedByDisplayName = "CreatedByDisplayName";
      public const string AlnevanPersonMessageAttachmentId = "AlnevanPersonMessageAttachmentId";
      public const string DomainId = "DomainId";
      public const string AlnevanPersonMessageId = "AlnevanPersonMessageId";
    }
  }
}
