/*
 * Property-backed list of ProductLicense items whose default node name, ProductLicenses, matches
 * the name Package uses. createProductLicense wraps each child node in a ProductLicense.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.package
{
  public class ProductLicenseCollection : PropertiedCollection<ProductLicense>
  {
    #region Names
    /// <summary>
    /// Private, so Package keeps its own copy of the same name.
    /// </summary>
    private static class Names
    {
      public const string ProductLicenses = "ProductLicenses";
    }
    #endregion

    public ProductLicenseCollection()
        : base(Names.ProductLicenses, createProductLicense)
    { }

    public ProductLicenseCollection(PropertyCollection properties)
      : base(properties, createProductLicense)
    { }

    private static ProductLicense createProductLicense(PropertyCollection properties)
    {
      return new ProductLicense(properties);
    }
  }
}
