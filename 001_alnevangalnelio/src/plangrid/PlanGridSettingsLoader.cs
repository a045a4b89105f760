/*
 * Converts PlanGridSettings to and from one XML element whose seven values are all stored as
 * attributes, with names taken from PlanGridSettingsXml. CreateFromXml reads each attribute
 * through the utility Get helpers and copies them into a new settings object. CreateXml builds an
 * element named PlanGridSettings and writes each property with SetAttributeValue. The controller
 * uses the first on command results and the second before saving, so both methods must keep the
 * same attribute names for settings to survive a round trip.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.utility;
using XmlAttributes = alnevan.galnelio.plangrid.PlanGridSettingsXml;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridSettingsLoader
  {
    public PlanGridSettings CreateFromXml(XElement planGridSettingsXml)
    {
      var folderPartitionId       = planGridSettingsXml.GetLong(XmlAttributes.FolderPartitionId);
      var planGridSyncAccountId   = planGridSettingsXml.GetLong(XmlAttributes.PlanGridSyncAccountId);
      var planGridSyncAccountLabel= planGridSettingsXml.GetString(XmlAttributes.PlanGridSyncAccountLabel);
      var syncAccountKey     = planGridSettingsXml.GetString(XmlAttributes.PlanGridSyncAccountKey);
      var lastSyncDateTime        = planGridSettingsXml.GetDateTime(XmlAttributes.LastSyncDateTime);
      var syncWithPlanGrid        = planGridSettingsXml.GetBool(XmlAttributes.SyncWithPlanGrid);
      var planGridInstalled       = planGridSettingsXml.GetBool(XmlAttributes.IsPlanGridInstalled);

      var planGridSettings = new PlanGridSettings
      {
        FolderPartitionId       = folderPartitionId,
        PlanGridSyncAccountId   = planGridSyncAccountId,
        PlanGridSyncAccountKey  = syncAccountKey,
        PlanGridSyncAccountLabel= planGridSyncAccountLabel,
        LastSyncDateTime        = lastSyncDateTime,
        IsPlanGridInstalled     = planGridInstalled,
        SyncWithPlanGrid        = syncWithPlanGrid
      };

      return planGridSettings;
    }

    public XElement CreateXml(PlanGridSettings planGridSettings)
    {
      // This element name matches the one the controller looks up in the command's ResultXml.
      XElement planGridSettingsXml = new XElement(XmlAttributes.PlanGridSettings);
      
      planGridSettingsXml.SetAttributeValue(XmlAttributes.FolderPartitionId      , planGridSettings.FolderPartitionId);
      // SetAttributeValue turns DateTime and bool values into XML text itself, and a null value,
      // such as an unset account key or label, removes the attribute instead of writing it.
      planGridSettingsXml.SetAttributeValue(XmlAttributes.LastSyncDateTime       , planGridSettings.LastSyncDateTime);
      planGridSettingsXml.SetAttributeValue(XmlAttributes.PlanGridSyncAccountId  , planGridSettings.PlanGridSyncAccountId);
      planGridSettingsXml.SetAttributeValue(XmlAttributes.PlanGridSyncAccountKey , planGridSettings.PlanGridSyncAccountKey);
      planGridSettingsXml.SetAttributeValue(XmlAttributes.PlanGridSyncAccountLabel , planGridSettings.PlanGridSyncAccountLabel);
      planGridSettingsXml.SetAttributeValue(XmlAttributes.SyncWithPlanGrid       , planGridSettings.SyncWithPlanGrid);
      planGridSettingsXml.SetAttributeValue(XmlAttributes.IsPlanGridInstalled     , planGridSettings.IsPlanGridInstalled);

      return planGridSettingsXml;
    }
  }
}
