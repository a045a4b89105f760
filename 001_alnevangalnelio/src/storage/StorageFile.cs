/*
 * Holds the metadata of one stored file: its identifiers, name, size, checksum, encryption flag,
 * preview and security-scan state, and optional message attachment, domain and message ids.
 * StorageFileLoader reads and writes it as XML, and its nullable properties stay null when the
 * matching value is absent from that XML.
 */
using System;
using System.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.storage
{
  public class StorageFile
  {
    public long DataCenterId { get; set; }
    public long Id { get; set; }
    public long StorageId { get; set; }
    public long? StorageEncryptionId { get; set; }
    public string FileName { get; set; }
    public Int64 SizeInBytes { get; set; }
    public string Checksum { get; set; }
    public bool IsEncrypted { get; set; }
    public bool IsAlnevanDocument { get; set; }
    public PreviewStatus? PreviewStatus { get; set; }
    public long? PdfPageCount { get; set; }
    /// <summary>
    /// The lower-case "s" matches the name in StorageFileLoader.Xml, but that name is a separate
    /// constant, so renaming this property does not change the stored format.
    /// </summary>
    public SecurityScanStatus? SecurityScanstatus { get; set; }
    public DateTime? LastSecurityScanDate { get; set; }
    public string Comment { get; set; }
    public bool IsActive { get; set; }
    public DateTime CreatedDateTime { get; set; }
    public string CreatedByDisplayName { get; set; }
    public long? AlnevanPersonMessageAttachmentId { get; set; }
    public long? DomainId { get; set; }
    public long? AlnevanPersonMessageId { get; set; }


    public StorageFile() { }

    /// <summary>
    /// Copies every stored-file field except AlnevanPersonMessageAttachmentId, DomainId and
    /// AlnevanPersonMessageId, which stay null on the copy.
    /// </summary>
    public StorageFile(StorageFile from)
    {
      // A field added to this class has to be added here too, or copies will leave it at its
      // default value.
      this.StorageId = from.StorageId;
      this.DataCenterId = from.DataCenterId;
      this.Id = from.Id;
      this.StorageEncryptionId = from.StorageEncryptionId;
      this.FileName = from.FileName;
      this.SizeInBytes = from.SizeInBytes;
      this.Checksum = from.Checksum;
      this.IsEncrypted = from.IsEncrypted;
      this.IsAlnevanDocument = from.IsAlnevanDocument;
      this.PreviewStatus = from.PreviewStatus;
      this.PdfPageCount = from.PdfPageCount;
      this.SecurityScanstatus = from.SecurityScanstatus;
      this.LastSecurityScanDate = from.LastSecurityScanDate;
      this.Comment = from.Comment;
      this.IsActive = from.IsActive;
      this.CreatedDateTime = from.CreatedDateTime;
      this.CreatedByDisplayName = from.CreatedByDisplayName;
    }
  }
}
