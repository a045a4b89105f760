/*
 * Base type for package overrides. Each override is stored as a property node, and the node's name
 * selects the subclass. Create reads that name and builds an AppCulture, DisabledApp or Clear
 * override, returning null for any other name. PackageOverrideCollection uses Create as its item
 * factory.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.package
{
  #region PackageOverride
  public abstract class PackageOverride : Propertied
  {
    #region Properties
    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public PackageOverride Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }
    #endregion

    #region Constructors
    public PackageOverride(string name)
      : base(name)
    {
    }

    public PackageOverride(PropertyCollection properties)
      : base(properties)
    {
    }
    #endregion

    /// <summary>
    /// The case labels are the subclasses' own Names constants, so renaming one of them changes
    /// which stored nodes are recognized.
    /// </summary>
    public static PackageOverride Create(PropertyCollection properties)
    {
      switch (properties.PropertyName)
      {
        case AppCulturePackageOverride.Names.AppCulture:
          return new AppCulturePackageOverride(properties);

        case DisabledAppPackageOverride.Names.DisabledApp:
          return new DisabledAppPackageOverride(properties);

        case ClearOverride.Names.Clear:
          return new ClearOverride(properties);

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
  #endregion


  #region PackageOverrideCollection
  /// <summary>
  /// Collection used by Package for its Overrides node; each child is built through
  /// PackageOverride.Create.
  /// </summary>
  public class PackageOverrideCollection : PropertiedCollection<PackageOverride>
  {
    public PackageOverrideCollection(string name)
      : base(name, PackageOverride.Create)
    { }

    public PackageOverrideCollection(PropertyCollection properties)
      : base(properties, PackageOverride.Create)
    { }
  }
  #endregion
}
