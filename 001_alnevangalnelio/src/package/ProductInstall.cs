/*
 * Describes one product install in a package as a property node named ProductInstall: the product
 * name, a dev group, whether reference installs are disabled, and an environments string. Values
 * are read and written through Properties with literal keys, and the writers return this for
 * chaining. DisableReferenceInstalls reads as null when it is unset.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.package
{
  public class ProductInstall : Propertied
  {
    #region Names
    public class Names
    {
      public const string ProductInstall = "ProductInstall";
    }
    #endregion

    #region Properties

    #region Name
    public string Name()
    {
      return Properties.String("Name");
    }

    public ProductInstall Name(string name)
    {
      Properties.String("Name", name);
      return this;
    }
    #endregion

    #region DevGroup
    public string DevGroup()
    {
      return Properties.String("DevGroup");
    }

    public ProductInstall DevGroup(string devGroup)
    {
      Properties.String("DevGroup", devGroup);
      return this;
    }
    #endregion

    #region DisableReferenceInstalls
    public bool? DisableReferenceInstalls()
    {
      return Properties.BoolOrDefault("DisableReferenceInstalls", null);
    }

    public ProductInstall DisableReferenceInstalls(bool? disableReferenceInstalls)
    {
      Properties.Bool("DisableReferenceInstalls", disableReferenceInstalls);
      return this;
    }
    #endregion

    #region Environments
    /// <summary>
    /// Returns the string exactly as stored; nothing here splits it into separate environments.
    /// </summary>
    public string Environments()
    {
      return Properties.String("Environments");
    }

    /// <summary>
    /// Sets the environments supported by this ProductInstall.
    /// There are no spaces between the environment names in the 'environments' string.
    /// </summary>
    public ProductInstall Environments(string environments)
    {
      Properties.String("Environments", environments);
      return this;
    }
    #endregion

    #endregion

    #region Constructors
    /// <summary>
    /// New instances use the ProductInstall node name. The second constructor wraps an existing
    /// node, as ProductInstallCollection does for each child.
    /// </summary>
    public ProductInstall()
      : base(Names.ProductInstall)
    { }


    public ProductInstall(PropertyCollection properties)
      : base(properties)
    { }
    #endregion
  }
}
