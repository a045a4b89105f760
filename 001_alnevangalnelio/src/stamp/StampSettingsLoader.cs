/*
 * Maps StampSettings to and from XML through LoaderBase. Reading sets ShowText from the ShowText
 * value, and writing stores it back with false passed as the default. StampSettingsXml holds the
 * names, and the parameterless loader uses "StampSettings" for both its singular and plural
 * element names.
 */
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.ui;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.stamp
{
  public class StampSettingsLoader : LoaderBase<StampSettings>
  {
    public StampSettingsLoader() : base(StampSettingsXml.StampSettings, StampSettingsXml.StampSettings) { }

    public StampSettingsLoader(string singularXmlName, string pluralXmlName)
        : base(singularXmlName, pluralXmlName) { }

    protected override void createFromXml(XElement stampSettingXml, StampSettings stampSettings)
    {
      stampSettings.ShowText = stampSettingXml.GetBool(StampSettingsXml.ShowText);
 
    }

    protected override void createXml(StampSettings stampSettings, XElement stampSettingsXml)
    {
      stampSettingsXml.SetValue(StampSettingsXml.ShowText, stampSettings.ShowText, false);
    }
  }
  public class StampSettingsXml
  {
    public const string StampSettings = "StampSettings";
    public const string ShowText = "ShowText";

  }
}
