/*
 * Base type for package settings held in a property node. Create picks the subclass from the node
 * name, Boolean or LicenseGrant, and returns null for any other name. PackageSettingCollection
 * passes Create as its item factory.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.package
{
  public class PackageSetting : Propertied
  {
    public PackageSetting(string name)
      : base(name)
    {
    }

    public PackageSetting(PropertyCollection properties)
      : base(properties)
    {
    }


    #region Properties

    #region Name
    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public PackageSetting Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }
    #endregion

    #endregion
    /// <summary>
    /// The case labels come from the subclasses' Names constants, so those constants decide which
    /// stored nodes are recognized.
    /// </summary>
    public static PackageSetting Create(PropertyCollection properties)
    {
      switch (properties.PropertyName)
      {
        case BooleanPackageSetting.Names.Boolean:
          return new BooleanPackageSetting(properties);

        case LicenseGrantPackageSetting.Names.LicenseGrant:
          return new LicenseGrantPackageSetting(properties);

        default:
          return null;
      }
    }

    /// <summary>
    /// The property names this class reads and writes.
    /// </summary>
    public static class Names
    {
      public const string Name = "Name";
    }
  }
}
