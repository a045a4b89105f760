/*
 * Describes one product license in a package (name, gifted flag, license value and label), stored
 * in a property node named ProductLicense. Each field has an overload that reads it and an
 * overload that writes it and returns this so calls can be chained. Package.ProductLicense adds
 * instances to its licenses collection, and RemoveProductLicense takes them out.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.package
{
  public class ProductLicense : Propertied
  {
    #region Names
    /// <summary>
    /// These names are also the property keys, so changing one changes which values are read from
    /// stored trees.
    /// </summary>
    public class Names
    {
      public const string ProductLicense = "ProductLicense";
      public const string Name = "Name";
      public const string Gifted = "Gifted";
      public const string License = "License";
      public const string Label = "Label";
    }
    #endregion

    #region Properties

    #region Name
    public string Name()
    {
      return Properties.String(Names.Name);
    }

    /// <summary>
    /// Sets the Name of the product license.  This equals the product name without Alnevan. (FinancialManagement)
    /// </summary>
    /// <param name="name">Product name without Alnevan.</param>
    public ProductLicense Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }
    #endregion

    #region Gifted
    public bool? Gifted()
    {
      return Properties.BoolOrDefault(Names.Gifted);
    }

    public ProductLicense Gifted(bool? gifted)
    {
      Properties.Bool(Names.Gifted, gifted);
      return this;
    }
    #endregion

    #region License
    public string License()
    {
      return Properties.String(Names.License);
    }

    public ProductLicense License(string license)
    {
      Properties.String(Names.License, license);
      return this;
    }
    #endregion

    #region Label
    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public ProductLicense Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }
    #endregion

    #endregion

    public ProductLicense()
      : base(Names.ProductLicense)
    { }


    /// <summary>
    /// Wraps an existing node, as ProductLicenseCollection does for each child.
    /// </summary>
    public ProductLicense(PropertyCollection properties)
      : base(properties)
    { }
  }
}
