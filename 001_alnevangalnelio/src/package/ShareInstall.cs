/*
 * Describes a share install (app name, package and product strings) stored in a property node
 * named ShareInstall, along with the collection that holds such nodes. The reading methods carry
 * the System.ComponentModel Bindable attribute, and AppName also carries AppNameEditor(false) from
 * the resourcebuilder attribute namespace. The writers return this for chaining.
 * ShareInstallCollection can start under its default ShareInstalls name or under a name the caller
 * chooses, or it can wrap an existing node.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.common;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.package
{
  #region ShareInstall
  [Bindable(true)]
  public class ShareInstall : Propertied
  {
    #region Names
    /// <summary>
    /// These names are also the property keys, so changing one changes which values are read from
    /// stored trees.
    /// </summary>
    public class Names
    {
      public const string ShareInstall = "ShareInstall";
      public const string AppName = "AppName";
      public const string Package = "Package";
      public const string Product = "Product";
    }
    #endregion

    #region Properties

    #region AppName
    [Bindable(true)]
    [AppNameEditor(false)]
    public string AppName()
    {
      return Properties.String(Names.AppName);
    }

    public ShareInstall AppName(string appName)
    {
      Properties.String(Names.AppName, appName);
      return this;
    }
    #endregion

    #region Package
    [Bindable(true)]
    public string Package()
    {
      return Properties.String(Names.Package);
    }

    public ShareInstall Package(string package)
    {
      Properties.String(Names.Package, package);
      return this;
    }
    #endregion

    #region Product
    [Bindable(true)]
    public string Product()
    {
      return Properties.String(Names.Product);
    }

    public ShareInstall Product(string product)
    {
      Properties.String(Names.Product, product);
      return this;
    }
    #endregion

    #endregion

    #region Constructors
    /// <summary>
    /// New instances are rooted at the ShareInstall node name.
    /// </summary>
    public ShareInstall()
      : base(Names.ShareInstall)
    {
    }

    public ShareInstall(PropertyCollection properties)
      : base(properties)
    {
    }
    #endregion
  }
  #endregion


  #region ShareInstallCollection
  [Bindable(true)]
  public class ShareInstallCollection : PropertiedCollection<ShareInstall>
  {
    #region Names
    private static class Names
    {
      public const string ShareInstalls = "ShareInstalls";
    }
    #endregion

    public ShareInstallCollection()
      : base(Names.ShareInstalls, createShareInstall)
    {
    }

    /// <summary>
    /// Lets the caller choose the collection's node name; Package instead builds its collection on
    /// Properties.New(ShareInstalls).
    /// </summary>
    public ShareInstallCollection(string collectionName)
      : base(collectionName, createShareInstall)
    {
    }

    public ShareInstallCollection(PropertyCollection properties)
      : base(properties, createShareInstall)
    {
    }

    /// <summary>
    /// The item factory passed to the base; it wraps each child node in a ShareInstall without
    /// checking the node's name.
    /// </summary>
    private static ShareInstall createShareInstall(PropertyCollection properties)
    {
      return new ShareInstall(properties);
    }
  }
  #endregion
}
