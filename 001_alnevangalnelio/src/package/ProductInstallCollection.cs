/*
 * Property-backed list of ProductInstall items whose default node name, ProductInstalls, matches
 * the name Package uses. createProductInstall wraps each child node in a ProductInstall.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.package
{
  public class ProductInstallCollection : PropertiedCollection<ProductInstall>
  {
    #region Names
    /// <summary>
    /// Private, so Package keeps its own copy of the same name.
    /// </summary>
    private static class Names
    {
      public const string ProductInstalls = "ProductInstalls";
    }
    #endregion

    public ProductInstallCollection()
      : base(Names.ProductInstalls, createProductInstall)
    { }

    public ProductInstallCollection(PropertyCollection properties)
      : base(properties, createProductInstall)
    { }

    private static ProductInstall createProductInstall(PropertyCollection properties)
    {
      return new ProductInstall(properties);
    }
  }
}
