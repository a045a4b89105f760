/*
 * Public-field carrier of a domain id and a folder partition id for one sync request.
 */
using alnevan.galnelio.utility;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridSyncFolderRequest 
  {
    public long    DomainId;
    public long    FolderPartitionId;
  }
}
