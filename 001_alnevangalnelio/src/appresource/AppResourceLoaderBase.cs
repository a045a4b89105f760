/*
 * Reads and writes the fields shared by every app resource, for the loaders of each resource type
 * to build on. Derived loaders call these methods first and then handle their own content.
 * Capabilities go through one static CapabilityLoader held for each closed type T.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.capability;
using alnevan.galnelio.capability.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appresource
{
  public abstract class AppResourceLoaderBase<T> : LoaderBase<T> where T : AppResourceBase, new()
  {
    private static CapabilityLoader _capabilityLoader;

    static AppResourceLoaderBase()
    {
      _capabilityLoader = new CapabilityLoader();
    }

    /// <summary>
    /// Passes a null session on to the full constructor.
    /// </summary>
    protected AppResourceLoaderBase(XName singularXmlName, XName pluralXmlName) : this(singularXmlName, pluralXmlName, null)
    {
    }

    protected AppResourceLoaderBase(XName singularXmlName, XName pluralXmlName, SessionInstance session)
      : base(singularXmlName, pluralXmlName, session)
    {
    }

    protected override void createFromXml(XElement appResourceXml, T appResource)
    {
      appResource.IsProtected = appResourceXml.GetBool(AppResourceXml.IsProtected);
      // Missing values are read with defaults: Default for AppHostType, and an empty string for
      // Name, WorkflowDefName and AutomationId.
      appResource.AppHostType = appResourceXml.GetString(AppResourceXml.AppHostType, "Default");
      appResource.Name = appResourceXml.GetString(AppResourceXml.Name, string.Empty);
      appResource.ExtensionMode = EnumHelper<ExtensionMode>.Parse(appResourceXml.GetString(AppResourceXml.ExtensionMode), ExtensionMode.Default);
      appResource.WorkflowDefName = appResourceXml.GetString(AppResourceXml.WorkflowDefName, string.Empty);
      appResource.AutomationId = appResourceXml.GetString(AppResourceXml.AutomationId, string.Empty);

      var capabilitiesXml = appResourceXml.Element(AppResourceXml.Capabilities);
      // Capabilities are replaced only when the element exists. Otherwise the resource keeps the
      // list it was constructed with, which may be the shared empty list.
      if (capabilitiesXml != null)
      {
        appResource.Capabilities = _capabilityLoader.CreateListFromXml(capabilitiesXml).ToList();
      }
    }

    protected override void createXml(T appResource, XElement appResourceXml)
    {
      appResourceXml.SetValue(AppResourceXml.IsProtected, appResource.IsProtected, false);
      appResourceXml.SetValue(AppResourceXml.AppHostType, appResource.AppHostType, "Default");
      appResourceXml.SetValue(AppResourceXml.Name, appResource.Name, null);
      appResourceXml.SetValue(AppResourceXml.WorkflowDefName, appResource.WorkflowDefName, null);
      appResourceXml.SetValue(AppResourceXml.AutomationId, appResource.AutomationId, null);

      // ExtensionMode is written only when it is not Default, which matches the read side, where
      // Default is the fallback value.
      if (appResource.ExtensionMode != ExtensionMode.Default)
      {
        appResourceXml.SetValue(AppResourceXml.ExtensionMode, appResource.ExtensionMode.ToString(), null);
      }

      // No Capabilities element is written for a null or empty list, so reading that XML back
      // leaves the resource's constructed list in place.
      if (appResource.Capabilities != null && appResource.Capabilities.Count > 0)
      {
        appResourceXml.Add(_capabilityLoader.CreateListXml(appResource.Capabilities, AppResourceXml.Capabilities));
      }
    }
  }
}
