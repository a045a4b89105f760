/*
 * Wraps a property tree that describes a package: scalar values such as Id, Name and Label, plus
 * six child collections for product installs, product licenses, share installs, overrides,
 * settings and cultures. Every value is read and written through the inherited Properties. For
 * each value, the overload with no argument reads it, and the overload with one argument writes it
 * and returns the package so calls can be chained. The collections are created lazily: a getter
 * returns an empty ordered set while its field is null, and the first add builds the collection on
 * a node from Properties.New. When an existing tree is wrapped, onPropertiesSet binds each field
 * to its child node if that node exists.
 */
using System;

using System.Collections.Generic;
using System.Linq.Expressions;

using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.culture.propertied;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.package
{
  public class Package : Propertied
  {
    #region Names
    /// <summary>
    /// Node names for the root and its child collections. A create method and onPropertiesSet must
    /// use the same name for a collection, or a tree that is read back will not find what was
    /// written.
    /// </summary>
    public class Names
    {
      public const string Package = "Package";
      public const string Name = "Name";
      public const string ProductInstalls = "ProductInstalls";
      public const string ProductLicenses = "ProductLicenses";
      public const string ShareInstalls = "ShareInstalls";
      public const string Overrides = "Overrides";
      public const string Settings = "Settings";
      public const string Cultures = "Cultures";
    }
    #endregion


    #region Fields
    /// <summary>
    /// Each field stays null until its first add or until onPropertiesSet finds the matching child
    /// node. The public getters return an empty set in place of that null.
    /// </summary>
    private ProductInstallCollection _productInstalls;
    private ProductLicenseCollection _productLicenses;
    private ShareInstallCollection _shareInstalls;
    private PackageOverrideCollection _overrides;
    private PackageSettingCollection _settings;
    private CultureCollection _cultures;
    #endregion


    #region Properties
    #region Id
    /// <summary>
    /// Id and SystemPackage use literal keys instead of entries from Names.
    /// </summary>
    public long Id()
    {
      return Properties.Long("Id");
    }

    public Package Id(long id)
    {
      Properties.Long("Id", id);
      return this;
    }
    #endregion

    #region SystemPackage
    public string SystemPackage()
    {
      return Properties.String("SystemPackage");
    }

    public Package SystemPackage(string systemPackage)
    {
      Properties.String("SystemPackage", systemPackage);
      return this;
    }
    #endregion

    #region Name
    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public Package Name(string label)
    {
      Properties.String(Names.Name, label);
      return this;
    }
    #endregion

    #region Label
    public string Label()
    {
      return Properties.String("Label");
    }

    public Package Label(string label)
    {
      Properties.String("Label", label);
      return this;
    }
    #endregion

    #region ProductInstalls
    /// <summary>
    /// While no installs exist, this returns the shared empty set, so callers can iterate without
    /// checking for null.
    /// </summary>
    public IOrdered<ProductInstall> ProductInstalls()
    {
      return _productInstalls ?? OrderedHelper<ProductInstall>.Empty;
    }

    /// <summary>
    /// createProductInstalls runs first, so _productInstalls is never null when Add is called; the
    /// same pattern holds for every adding method below.
    /// </summary>
    public Package ProductInstall(ProductInstall productInstall)
    {
      createProductInstalls();

      _productInstalls.Add(productInstall);

      return this;
    }

    private void createProductInstalls()
    {
      if (_productInstalls == null)
      {
        _productInstalls = new ProductInstallCollection(Properties.New(Names.ProductInstalls));
      }
    }
    #endregion

    #region ProductLicenses
    public IOrdered<ProductLicense> ProductLicenses()
    {
      return _productLicenses ?? OrderedHelper<ProductLicense>.Empty;
    }

    public Package ProductLicense(ProductLicense productLicense)
    {
      createProductLicenses();

      _productLicenses.Add(productLicense);

      return this;
    }

    /// <summary>
    /// The null-conditional call turns removal from a package that has no licenses into a no-op.
    /// </summary>
    public Package RemoveProductLicense(ProductLicense productLicense)
    {
      _productLicenses?.Remove(productLicense);

      return this;
    }

    private void createProductLicenses()
    {
      if (_productLicenses == null)
      {
        _productLicenses = new ProductLicenseCollection(Properties.New(Names.ProductLicenses));
      }
    }
    #endregion

    #region ShareInstalls
    public IOrdered<ShareInstall> ShareInstalls()
    {
      return _shareInstalls ?? OrderedHelper<ShareInstall>.Empty;
    }

    public Package ShareInstall(ShareInstall ShareInstall)
    {
      createShareInstalls();

      _shareInstalls.Add(ShareInstall);

      return this;
    }
    #endregion

    #region Overrides
    public IOrdered<PackageOverride> Overrides()
    {
      return _overrides ?? OrderedHelper<PackageOverride>.Empty;
    }


    public Package Override(PackageOverride @override)
    {
      createOverrides();

      _overrides.Add(@override);

      return this;
    }

    /// <summary>
    /// As with licenses, removing when no overrides exist does nothing.
    /// </summary>
    public Package RemoveOverride(PackageOverride @override)
    {
      _overrides?.Remove(@override);

      return this;
    }

    private void createOverrides()
    {
      if (_overrides == null)
      {
        _overrides = new PackageOverrideCollection(Properties.New(Names.Overrides));
      }
    }
    #endregion

    private void createShareInstalls()
    {
      if (_shareInstalls == null)
      {
        _shareInstalls = new ShareInstallCollection(Properties.New(Names.ShareInstalls));
      }
    }


    #region Settings
    public IOrdered<PackageSetting> Settings()
    {
      return _settings ?? OrderedHelper<PackageSetting>.Empty;
    }

    public Package Setting(PackageSetting setting)
    {
      createSettings();

      _settings.Add(setting);

      return this;
    }

    /// <summary>
    /// Requires the settings collection to exist already, either from an earlier Setting call or
    /// from a loaded Settings node, because Remove is called on the field directly.
    /// </summary>
    public Package RemoveSetting(PackageSetting packageSetting)
    {
      _settings.Remove(packageSetting);

      return this;
    }

    private void createSettings()
    {
      if (_settings == null)
      {
        _settings = new PackageSettingCollection(Properties.New(Names.Settings));
      }
    }
    #endregion

    #region Cultures
    public IOrdered<Culture> Cultures()
    {
      return _cultures ?? OrderedHelper<Culture>.Empty;
    }

    public Package Culture(Culture culture)
    {
      createCultures();

      _cultures.Add(culture);

      return this;
    }

    private void createCultures()
    {
      if (_cultures == null)
      {
        _cultures = new CultureCollection(Properties.New(Names.Cultures));
      }
    }
    #endregion
    #endregion


    #region Methods
    /// <summary>
    /// Starts a new tree rooted at the Package node name; all six collections stay null until
    /// something is added.
    /// </summary>
    public Package()
      : base(Names.Package)
    { }

    /// <summary>
    /// Wraps an existing tree, for example one parsed from XML by PackageHelper or
    /// PackageDefinition. The collection fields are bound from its child nodes in onPropertiesSet.
    /// </summary>
    public Package(PropertyCollection properties)
      : base(properties)
    { }

    /// <summary>
    /// The base runs first, then each collection name is looked up and null-checked. Only a child
    /// node that is found replaces its field, so a missing child leaves the field unchanged. For
    /// example, a tree with only ProductLicenses and Settings children binds _productLicenses and
    /// _settings and leaves the other four null, so ProductInstalls() returns the empty set.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      var propertyCollection = Properties.Properties(Names.ProductInstalls);

      if (propertyCollection != null)
      {
        _productInstalls = new ProductInstallCollection(propertyCollection);
      }


      propertyCollection = Properties.Properties(Names.ProductLicenses);

      if (propertyCollection != null)
      {
        _productLicenses = new ProductLicenseCollection(propertyCollection);
      }


      propertyCollection = Properties.Properties(Names.ShareInstalls);

      if (propertyCollection != null)
      {
        _shareInstalls = new ShareInstallCollection(propertyCollection);
      }


      propertyCollection = Properties.Properties(Names.Overrides);

      if (propertyCollection != null)
      {
        _overrides = new PackageOverrideCollection(propertyCollection);
      }


      propertyCollection = Properties.Properties(Names.Settings);

      if (propertyCollection != null)
      {
        _settings = new PackageSettingCollection(propertyCollection);
      }

      propertyCollection = Properties.Properties(Names.Cultures);

      if (propertyCollection != null)
      {
        _cultures = new CultureCollection(propertyCollection);
      }
    }
    #endregion
  }
}
