/*
 * Holds a partition id and an archived flag; the copy constructor always copies IsArchived but
 * takes PartitionId only when copyKeys is true, so otherwise it stays 0.
 */
namespace alnevan.galnelio.configuration
{
  public class ArchivingConfiguration
  {
    private long _partitionId;
    private bool _isArchived;

    public long PartitionId
    {
      get
      {
        return _partitionId;
      }

      set
      {
        _partitionId = value;
      }
    }

    public bool IsArchived
    {
      get
      {
        return _isArchived;
      }

      set
      {
        _isArchived = value;
      }
    }

    public ArchivingConfiguration()
    {
    }

    public ArchivingConfiguration(ArchivingConfiguration archivingConfiguration, bool copyKeys)
    {
      if (copyKeys)
      {
        PartitionId = archivingConfiguration.PartitionId;
      }

      IsArchived = archivingConfiguration.IsArchived;
    }
  }
}
