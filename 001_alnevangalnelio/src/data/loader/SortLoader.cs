using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Loader for the <see cref="Sort" />.
    /// </summary>
  public class SortLoader
  {
    /// <summary>
    /// Create a <see cref="Sort" /> instance by parsing the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="sortXml">The <see cref="XElement" /> object to parse.</param>
    /// <returns>A new <see cref="Sort" /> instance</returns>
    public Sort CreateFromXml(XElement sortXml)
    {
      // Each sort element's "Name" value becomes FieldName.
      var sort = new Sort();
      sort.FieldName = sortXml.GetString("Name");
      var direction = sortXml.GetString("Direction");

      // An absent or empty Direction leaves the Sort's own default direction in place.
      if (!string.IsNullOrEmpty(direction))
      {
        sort.Direction = Sort.ParseSortOrder(direction);
      }

      // A missing DataType reads back as EntityAttributeDataType.Default, matching the write
      // default.
      sort.DataType = sortXml.GetEnum("DataType", EntityAttributeDataType.Default);
      return sort;
    }

    /// <summary>
    /// Creates a <see cref="XElement" /> object from the specified
    /// <see cref="Sort" />.
    /// </summary>
    /// <param name="sort">The <see cref="Sort" /> object to create the
    /// <see cref="XElement" /> from.</param>
    /// <returns>An new <see cref="XElement" /> object.</returns>
    public XElement CreateXml(Sort sort)
    {
      // Any direction other than Ascending is written as "DESC", so it has to parse back through
      // Sort.ParseSortOrder.
      string direction = sort.Direction == Sort.SortOrder.Ascending ? "ASC" : "DESC";
      // Always tagged "Attribute"; the read side accepts any child element name.
      var sortXml = new XElement("Attribute");
      sortXml.SetValue("Name", sort.FieldName);
      sortXml.SetValue("Direction", direction);
      sortXml.SetValue("DataType", sort.DataType, EntityAttributeDataType.Default);
      return sortXml;
    }

    /// <summary>
    /// Create <see cref="XElement" /> instances from the
    /// specified <see cref="List{Sort}" />.
    /// </summary>
    /// <param name="sorts">The sorts to convert.</param>
    /// <returns>A new "Order" element holding the created elements.</returns>
    public XElement CreateListXml(IEnumerable<Sort> sorts)
    {
      // The container is fixed to "Order", which is the name SelectLoader looks for.
      return new XElement("Order", from item in sorts
                                   select CreateXml(item));
    }

    /// <summary>
    /// Create a <see cref="List{Sort}" /> object from
    /// the specified <see cref="XElement" />.
    /// </summary>
    /// <param name="parentXml">The parent <see cref="XElement" /> to use.</param>
    /// <returns>A new <see cref="List{Sort} {Sort}" /> object.</returns>
    public List<Sort> CreateListFromXml(XElement parentXml)
    {
      // Every child element becomes a Sort, whatever its name; an empty container gives an empty
      // list.
      return parentXml.Elements().Select(item => CreateFromXml(item)).ToList();
    }

    /// <summary>
    /// Create a <see cref="XElement" /> object from the specified
    /// <see cref="List{Sort}" />.
    /// </summary>
    /// <param name="sorts">The <see cref="Sort" /> objects to create the
    /// <see cref="XElement" /> from.</param>
    /// <param name="parentElementName">Name of the parent element.</param>
    /// <returns>An new <see cref="XElement" /> object.</returns>
    public XElement CreateXmlFromList(IEnumerable<Sort> sorts, XName parentElementName)
    {
      var listXml = new XElement(parentElementName);
      foreach (var sort in sorts)
      {
        listXml.Add(CreateXml(sort));
      }

      return listXml;
    }
  }
}
