/*
 * Converts an AppResourceCollection<T> to and from XML. The base loader handles the shared
 * resource fields, and a loader for T, resolved once per type T in the static constructor, handles
 * one child element per item.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.appresource
{
  public class AppResourceCollectionLoader<T> : AppResourceLoaderBase<AppResourceCollection<T>>
    where T : class, new()
  {
    protected static readonly LoaderBase<T> _loader;

    static AppResourceCollectionLoader()
    {
      _loader = LoaderFactory.ResolveLoader<T>();
    }

    public AppResourceCollectionLoader() : base(_loader.PluralXmlName, _loader.PluralXmlName)
    {
    }

    protected override void createXml(AppResourceCollection<T> appResourceCollection, XElement appResourceXml)
    {
      base.createXml(appResourceCollection, appResourceXml);
      foreach (var appResource in appResourceCollection)
      {
        var childXml = _loader.CreateXml(appResource, _loader.SingularXmlName);
        appResourceXml.Add(childXml);
      }
    }

    protected override void createFromXml(XElement appResourceXml, AppResourceCollection<T> appResource)
    {
      base.createFromXml(appResourceXml, appResource);
      // Only children named with the item loader's singular name become items; other children,
      // such as Capabilities, are skipped here.
      foreach (var eleXml in appResourceXml.Elements(_loader.SingularXmlName))
      {
        appResource.Add(_loader.CreateFromXml(eleXml));
      }
    }
  }
}
