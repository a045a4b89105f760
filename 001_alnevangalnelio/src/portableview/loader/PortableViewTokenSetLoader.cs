/*
 * Reads and writes a PortableViewTokenSet: three plain values on its element plus up to three
 * nested token lists, namely ordinary entity attribute tokens, common entity attribute tokens and
 * culture tokens. Each list is delegated to a token loader's list methods. Each list is written
 * only when it has items and read only when its element exists. Both attribute token lists hold
 * the same token type, so they differ only by the name of their list element.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
  public class PortableViewTokenSetLoader: LoaderBase<PortableViewTokenSet>
  {
    /// <summary>
    /// Built with parameterless constructors and shared by every instance of this loader.
    /// </summary>
    private static PortableViewEntityAttributeTokenLoader _attributeTokenLoader = new PortableViewEntityAttributeTokenLoader();
    private static PortableViewCultureTokenLoader _cultureTokenLoader = new PortableViewCultureTokenLoader();

    protected override void createFromXml(XElement tokenSetXml, PortableViewTokenSet tokenSet)
    {
      tokenSet.AppName = tokenSetXml.GetString(XmlAttributes.AppName);
      tokenSet.PortableViewName = tokenSetXml.GetString(XmlAttributes.PortableViewName);
      tokenSet.PortableViewLabel = tokenSetXml.GetString(XmlAttributes.PortableViewLabel);

      var attributeTokensXml = tokenSetXml.Element(XmlAttributes.PortableViewEntityAttributeTokens);
      if (attributeTokensXml != null)
      {
        tokenSet.EntityAttributeTokens = _attributeTokenLoader.CreateListFromXml(attributeTokensXml).ToList();
      }

      var commonEntityAttributeTokensXml = tokenSetXml.Element(XmlAttributes.CommonEntityAttributeTokens);
      if (commonEntityAttributeTokensXml != null)
      {
        // The common tokens are read with the same shared loader; only the list element looked up
        // here differs from the ordinary tokens above.
        tokenSet.CommonEntityAttributeTokens = _attributeTokenLoader.CreateListFromXml(commonEntityAttributeTokensXml).ToList();
      }

      var cultureTokensXml = tokenSetXml.Element(XmlAttributes.PortableViewCultureTokens);
      if (cultureTokensXml != null)
      {
        tokenSet.CultureTokens = _cultureTokenLoader.CreateListFromXml(cultureTokensXml).ToList();
      }
    }

    protected override void createXml(PortableViewTokenSet tokenSet, XElement tokenSetXml)
    {
      tokenSetXml.SetValue(XmlAttributes.AppName, tokenSet.AppName);
      tokenSetXml.SetValue(XmlAttributes.PortableViewName, tokenSet.PortableViewName);
      tokenSetXml.SetValue(XmlAttributes.PortableViewLabel, tokenSet.PortableViewLabel);

      // Null and empty lists both write nothing, and a missing element leaves the property
      // unassigned on read, so an empty list reads back as whatever the new token set starts with.
      if (tokenSet.EntityAttributeTokens != null && tokenSet.EntityAttributeTokens.Any())
      {
        var attributeTokensXml = _attributeTokenLoader.CreateListXml(tokenSet.EntityAttributeTokens);
        tokenSetXml.Add(attributeTokensXml);
      }

      if (tokenSet.CommonEntityAttributeTokens != null && tokenSet.CommonEntityAttributeTokens.Any())
      {
        // a separate loader is used so the list node differs from the non-common attribute tokens.
        var attributeTokenLoader = new PortableViewEntityAttributeTokenLoader(XmlAttributes.PortableViewEntityAttributeToken, XmlAttributes.CommonEntityAttributeTokens, Session);
        // Unlike the static loaders, this per-call loader is given this instance's Session.
        var attributeTokensXml = attributeTokenLoader.CreateListXml(tokenSet.CommonEntityAttributeTokens);
        tokenSetXml.Add(attributeTokensXml);
      }

      if (tokenSet.CultureTokens != null && tokenSet.CultureTokens.Any())
      {
        var cultureTokenXml = _cultureTokenLoader.CreateListXml(tokenSet.CultureTokens);
        tokenSetXml.Add(cultureTokenXml);
      }
    }

    #region constructors
    public PortableViewTokenSetLoader() : this(null) { }

    public PortableViewTokenSetLoader(SessionInstance session) : base(XmlAttributes.PortableViewTokenSet, XmlAttributes.PortableViewTokenSets, session) { }
    #endregion constructors
  } 
}
