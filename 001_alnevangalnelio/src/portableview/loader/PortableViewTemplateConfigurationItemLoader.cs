/*
 * Reads and writes one PortableViewTemplateConfigurationItem through LoaderBase, which calls these
 * two hooks for each item and is given the item and list element names in the constructor. The
 * optional Key is a nested element handled by a shared EntityKeyLoader. The other five values use
 * the utility Get and SetValue helpers on the same element.
 * PortableViewTemplateConfigurationLoader uses a static instance of this class for its Items list.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
  public class PortableViewTemplateConfigurationItemLoader : LoaderBase<PortableViewTemplateConfigurationItem>
  {
    protected override void createFromXml(XElement configurationXml, PortableViewTemplateConfigurationItem configuration)
    {
      var keyXml = configurationXml.Element(XmlAttributes.Key);
      // A missing Key element leaves configuration.Key as it was on the new object, and a null Key
      // writes no Key element, so the absence round-trips.
      if (keyXml != null)
      {
        configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
      }

      configuration.PortableViewName = configurationXml.GetString(XmlAttributes.PortableViewName);
      configuration.PortableViewLabel = configurationXml.GetString(XmlAttributes.PortableViewLabel);
      configuration.TemplateName = configurationXml.GetString(XmlAttributes.TemplateName);
      configuration.FromPartitionId = configurationXml.GetLong(XmlAttributes.FromPartitionId);
      configuration.Selected = configurationXml.GetBool(XmlAttributes.Selected);
    }

    protected override void createXml(PortableViewTemplateConfigurationItem configuration, XElement configurationXml)
    {
      if (configuration.Key != null)
      {
        configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, XmlAttributes.Key));
      }

      configurationXml.SetValue(XmlAttributes.PortableViewName, configuration.PortableViewName);
      configurationXml.SetValue(XmlAttributes.PortableViewLabel, configuration.PortableViewLabel);
      configurationXml.SetValue(XmlAttributes.TemplateName, configuration.TemplateName);
      configurationXml.SetValue(XmlAttributes.FromPartitionId, configuration.FromPartitionId, defaultValue: 0);
      configurationXml.SetValue(XmlAttributes.Selected, configuration.Selected, defaultValue: false);
    }

    #region constructors
    /// <summary>
    /// Created once with the type and shared by every instance of this loader.
    /// </summary>
    private static alnevan.galnelio.entity.loader.EntityKeyLoader _entityKeyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();

    public PortableViewTemplateConfigurationItemLoader() : this(null) { }

    public PortableViewTemplateConfigurationItemLoader(alnevan.galnelio.session.SessionInstance session) : base(XmlAttributes.PortableViewTemplateConfigurationItem, XmlAttributes.PortableViewTemplateConfigurationItems, session) { }
    #endregion constructors
  }
}
