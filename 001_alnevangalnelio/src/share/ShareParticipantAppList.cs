/*
 * Pairs a share with an app list; the constructor fills both with new instances, so neither starts
 * null.
 */
using alnevan.galnelio.applist;

namespace alnevan.galnelio.share
{
  public class ShareParticipantAppList
  {
    public ShareParticipantAppList()
    {
      this.Share = new Share();
      this.AppList = new AppList();
    }

    public Share Share { get; set; }

    public AppList AppList { get; set; }
  }
}
