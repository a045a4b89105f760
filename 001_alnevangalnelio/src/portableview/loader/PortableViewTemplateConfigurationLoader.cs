/*
 * Reads and writes a PortableViewTemplateConfiguration, whose Key, AppName and PartitionId sit on
 * its own element and whose items sit in a nested PortableViewTemplateConfigurationItems list. The
 * hooks are called by LoaderBase. The item list is handed to a static
 * PortableViewTemplateConfigurationItemLoader, so each item goes through that loader's own hooks.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
  public class PortableViewTemplateConfigurationLoader : LoaderBase<PortableViewTemplateConfiguration>
  {
    protected override void createFromXml(XElement configurationXml, PortableViewTemplateConfiguration configuration)
    {
      var keyXml = configurationXml.Element(XmlAttributes.Key);
      if(keyXml != null)
      {
        configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
      }

      configuration.AppName = configurationXml.GetString(XmlAttributes.AppName);
      configuration.PartitionId = configurationXml.GetLong(XmlAttributes.PartitionId);

      var configItemsXml = configurationXml.Element(XmlAttributes.PortableViewTemplateConfigurationItems);
      // Without the list element, Items is not assigned and keeps whatever the new configuration
      // object starts with.
      if(configItemsXml != null)
      {
        configuration.Items = _itemLoader.CreateListFromXml(configItemsXml).ToList();
      }
    }

    protected override void createXml(PortableViewTemplateConfiguration configuration, XElement configurationXml)
    {
      if (configuration.Key != null)
      {
        configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, XmlAttributes.Key));
      }

      configurationXml.SetValue(XmlAttributes.AppName, configuration.AppName);
      configurationXml.SetValue(XmlAttributes.PartitionId, configuration.PartitionId, defaultValue: 0);

      // An empty or null Items list writes no list element, so on reading both come back as the
      // object's starting Items value.
      if (configuration.Items != null && configuration.Items.Any())
      {
        var itemsXml = _itemLoader.CreateListXml(configuration.Items);
        configurationXml.Add(itemsXml);
      }
    }

    #region constructors

    private static alnevan.galnelio.entity.loader.EntityKeyLoader _entityKeyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
    /// <summary>
    /// Built with no session, since a static initializer has no instance session to pass.
    /// </summary>
    private static PortableViewTemplateConfigurationItemLoader _itemLoader = new PortableViewTemplateConfigurationItemLoader();

    public PortableViewTemplateConfigurationLoader() : this(null) { }

    public PortableViewTemplateConfigurationLoader(SessionInstance session) : base(XmlAttributes.PortableViewTemplateConfiguration, XmlAttributes.PortableViewTemplateConfigurations, session) { }
    #endregion constructors
  }
}
