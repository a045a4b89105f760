/*
 * Abstract template for converting objects of type T to and from XElement trees. Public methods
 * fix the order of steps: create an instance or element first, then let the subclass fill it
 * through createFromXml or createXml. Virtual hooks let a subclass choose the concrete instance,
 * the elements that form a list, and each item's element name. SingularXmlName names one item's
 * element and PluralXmlName names the list container.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using alnevan.galnelio.session;

namespace alnevan.galnelio.loader
{
  public abstract class LoaderBase<T> where T : class, new()
  {
    private XName _singularXmlName;
    private XName _pluralXmlName;

    public XName SingularXmlName { get { return _singularXmlName; } }

    public XName PluralXmlName { get { return _pluralXmlName; } }

    public SessionInstance Session { get; protected set; }

    protected LoaderBase(XName singularXmlName, XName pluralXmlName) : this(singularXmlName, pluralXmlName, null)
    {
    }

    /// <summary>
    /// Session is optional; the two-argument constructor passes null, so subclasses cannot assume
    /// it is set.
    /// </summary>
    protected LoaderBase(XName singularXmlName, XName pluralXmlName, SessionInstance session)
    {
      _singularXmlName = singularXmlName;
      _pluralXmlName = pluralXmlName;
      Session = session;
    }

    /// <summary>
    /// The object comes from createNew first, so an override can pick an instance based on the
    /// element before createFromXml fills it.
    /// </summary>
    public virtual T CreateFromXml(XElement appResourceXml)
    {
      T appResource = createNew(appResourceXml);
      createFromXml(appResourceXml, appResource);

      return appResource;
    }

    protected abstract void createFromXml(XElement appResourceXml, T appResource);

    public List<T> CreateListFromXml(XElement listXml)
    {
      return CreateListFromXml(listXml, SingularXmlName);
    }

    /// <summary>
    /// The name is handed to getListElements, which by default returns direct children with that
    /// name; a container without them gives an empty list.
    /// </summary>
    public List<T> CreateListFromXml(XElement listXml, XName singularXmlName)
    {
      var items = new List<T>();

      foreach(var element in getListElements(listXml, singularXmlName))
        items.Add(CreateFromXml(element));

      return items;
    }

    protected virtual IEnumerable<XElement> getListElements(XElement listXml, XName singularXmlName)
    {
      return listXml.Elements(singularXmlName);
    }

    public virtual XElement CreateXml(T appResource)
    {
      XName singularXmlName = getSingularXmlName(appResource, this._singularXmlName);
      return CreateXml(appResource, singularXmlName);
    }

    public XElement CreateXml(T appResource, XName xmlName)
    {
      var appResourceXml = new XElement(xmlName);
      createXml(appResource, appResourceXml);

      return appResourceXml;
    }

    public XElement CreateListXml(IEnumerable<T> items)
    {
      return CreateListXml(items, PluralXmlName, this._singularXmlName);
    }

    public XElement CreateListXml(IEnumerable<T> items, XName pluralXmlName)
    {
      return CreateListXml(items, pluralXmlName, this._singularXmlName);
    }

    /// <summary>
    /// Each item's element name goes through getSingularXmlName, so a subclass can name items
    /// individually inside one container.
    /// </summary>
    public XElement CreateListXml(IEnumerable<T> items, XName pluralXmlName, XName singularXmlName)
    {
      var itemsXml = new XElement(pluralXmlName);

      foreach(var item in items)
      {
        XName itemSingularXmlName = getSingularXmlName(item, singularXmlName);
        itemsXml.Add(this.CreateXml(item, itemSingularXmlName));
      }

      return itemsXml;
    }

    protected virtual T createNew(XElement appResourceXml)
    {
      return new T();
    }

    protected abstract void createXml(T appResource, XElement appResourceXml);

    protected virtual XName getSingularXmlName(T appResource, XName defaultSingularXmlName)
    {
      return defaultSingularXmlName;
    }
  }
}
