/*
 * Maps a PlanGridSyncFolderRequest to and from an XML element named by
 * PlanGridSyncFolderRequestXml, storing its two ids as attributes. CreateFromXml reads both with
 * GetLong into a new request, and CreateXml writes both with SetAttributeValue. The two methods
 * must agree on the attribute names for a request to survive a round trip.
 */
using System.Xml.Linq;

using alnevan.galnelio.utility;
using XmlAttributes = alnevan.galnelio.plangrid.PlanGridSyncFolderRequestXml;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridSyncFolderRequestLoader
  {
    public PlanGridSyncFolderRequest CreateFromXml(XElement planGridSyncFolderRequestXml)
    {
      var domainId   = planGridSyncFolderRequestXml.GetLong(XmlAttributes.DomainId);
      var folderPartitionId = planGridSyncFolderRequestXml.GetLong(XmlAttributes.FolderPartitionId);

      var planGridSyncFolderRequest = new PlanGridSyncFolderRequest
      {
        DomainId   = domainId,
        FolderPartitionId = folderPartitionId
      };

      return planGridSyncFolderRequest;
    }

    public XElement CreateXml(PlanGridSyncFolderRequest planGridSyncFolderRequest)
    {
      XElement planGridSyncFolderRequestXml = new XElement(XmlAttributes.PlanGridSyncFolderRequest);

      planGridSyncFolderRequestXml.SetAttributeValue(XmlAttributes.DomainId,   planGridSyncFolderRequest.DomainId);
      planGridSyncFolderRequestXml.SetAttributeValue(XmlAttributes.FolderPartitionId, planGridSyncFolderRequest.FolderPartitionId);

      return planGridSyncFolderRequestXml;
    }
  }
}
