/*
 * Stores three values for a folder copy or move: a source domain key, a source domain share id and
 * a folder id. Each getter reads its key from the inherited Properties collection, and each
 * same-named setter writes that key and returns the instance, so calls chain, for example new
 * CopyMoveFolderOptions().SourceDomainKey(k).FolderId(42).
 */
using System.Text.Json.Serialization;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
  public class CopyMoveFolderOptions : Propertied
  {
    public CopyMoveFolderOptions() : base("CopyMoveFolderOptions")
    {}

    public CopyMoveFolderOptions(PropertyCollection properties) : base(properties)
    {}

    public string? SourceDomainKey()
    {
      return Properties.String("SourceDomainKey");
    }

    public CopyMoveFolderOptions SourceDomainKey(string? sourceDomainKey)
    {
      Properties.String("SourceDomainKey", sourceDomainKey);
      return this;
    }
    public string? SourceDomainShareId()
    {
      return Properties.String("SourceDomainShareId");
    }

    public CopyMoveFolderOptions SourceDomainShareId(string? sourceDomainShareId)
    {
      Properties.String("SourceDomainShareId", sourceDomainShareId);
      return this;
    }

    /// <summary>
    /// Read and written through the Long accessors, while the two other values go through the
    /// nullable String accessors.
    /// </summary>
    public long FolderId()
    {
      return Properties.Long("FolderId");
    }

    public CopyMoveFolderOptions FolderId(long folderId)
    {
      Properties.Long("FolderId", folderId);
      return this;
    }
  }
}
