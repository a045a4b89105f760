/*
 * Knows the built-in packages by name and id and loads them from XML resources embedded in the
 * assembly. The static constructor fills PackageNameResourceMapping and then parses all four
 * resources into _packagesByName, so each one is read once on first use of the class. A missing or
 * malformed resource makes that initialization throw a TypeInitializationException.
 * GetStaticPackage looks packages up in this cache, GetPackageIdFromLegacyPackageName maps old
 * name forms to the fixed ids, and CreateFromResource and CreatePackageFromDefinition build new
 * Package objects from XML text.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.property;
using alnevan.galnelio.storage;
using System.IO;

namespace alnevan.galnelio.package
{
  public static class PackageHelper
  {
    /// <summary>
    /// Any package
    /// </summary>
    public const string AnyPackageName = "Any";


    public const string AlnevanDefaultPackageName = "Default";
    public const string AlnevanStandardPackageName = "AlnevanStandard";
    public const string AlnevanSubcontractorPackageName = "AlnevanSubcontractor";
    public const string AlnevanGeneralContractorPackageName = "AlnevanGeneralContractor";
    /// <summary>
    /// None has no id or resource of its own; the legacy mapping treats it as the default package.
    /// </summary>
    public const string NonePackageName = "None";


    /// <summary>
    /// Ids 1 to 4 match the four package names above in order; GetPackageIdFromLegacyPackageName
    /// returns them.
    /// </summary>
    public const long AlnevanDefaultPackageId = 1;
    public const long AlnevanStandardPackageId = 2;
    public const long AlnevanSubcontractorPackageId = 3;
    public const long AlnevanGeneralContractorPackageId = 4;


    /// <summary>
    /// Filled once by the static constructor and only read after that. It holds shared Package
    /// instances, so a change a caller makes to a returned package is seen by every later caller.
    /// </summary>
    private static Dictionary<string, Package> _packagesByName;


    /// <summary>
    /// Public and mutable; it maps a package name to the file name of its embedded resource.
    /// </summary>
    public static Dictionary<string, string> PackageNameResourceMapping;


    static PackageHelper()
    {
      PackageNameResourceMapping = new Dictionary<string, string> {
        { AlnevanDefaultPackageName, "alnevan_platform_Default.xml" },
        { AlnevanStandardPackageName, "alnevan_platform_Standard.xml" },
        { AlnevanSubcontractorPackageName, "alnevan_platform_Subcontractors.xml" },
        { AlnevanGeneralContractorPackageName, "alnevan_platform_GeneralContractors.xml" }
      };


      // The keys are package names, not resource names, and each value is parsed here from its
      // resource.
      _packagesByName = new Dictionary<string, Package>();

      _packagesByName.Add(AlnevanDefaultPackageName, CreateFromResource("alnevan_platform_Default.xml"));
      _packagesByName.Add(AlnevanStandardPackageName, CreateFromResource("alnevan_platform_Standard.xml"));

      _packagesByName.Add(AlnevanSubcontractorPackageName,
        CreateFromResource("alnevan_platform_Subcontractors.xml"));

      _packagesByName.Add(AlnevanGeneralContractorPackageName,
        CreateFromResource("alnevan_platform_GeneralContractors.xml"));
    }


    /// <summary>
    /// The resource name is prefixed with the namespace, so "alnevan_platform_Standard.xml" is read
    /// as "alnevan.galnelio.package.alnevan_platform_Standard.xml".
    /// </summary>
    public static Package CreateFromResource(string resourceName)
    {
      string contents = null;
      // GetManifestResourceStream returns null for an unknown name, and the StreamReader
      // constructor then throws ArgumentNullException.
      using (var stream = typeof(Package).Assembly.GetManifestResourceStream($"alnevan.galnelio.package.{resourceName}"))
      {
        using (var reader = new StreamReader(stream))
        {
          contents = reader.ReadToEnd();
        };
      };

      // The whole resource text must be a single XML element, or XElement.Parse throws.
      return new Package(new PropertyCollection(XElement.Parse(contents)));
    }


    /// <summary>
    /// Matching is exact and case-sensitive, and any name that is not listed, including null, falls
    /// back to the default id. For example, "alnevan_platform_Subcontractors" gives 3 and
    /// "Standard" gives 1.
    /// </summary>
    public static long GetPackageIdFromLegacyPackageName(string packageName)
    {
      switch (packageName)
      {
        case PackageHelper.AlnevanDefaultPackageName:
        case PackageHelper.NonePackageName:
          return PackageHelper.AlnevanDefaultPackageId;

        case PackageHelper.AlnevanStandardPackageName:
        case "alnevan_platform_Standard":
          return PackageHelper.AlnevanStandardPackageId;

        case PackageHelper.AlnevanSubcontractorPackageName:
        case "alnevan_platform_Subcontractors":
          return PackageHelper.AlnevanSubcontractorPackageId;

        case PackageHelper.AlnevanGeneralContractorPackageName:
        case "alnevan_platform_GeneralContractors":
          return PackageHelper.AlnevanGeneralContractorPackageId;
      }

      return AlnevanDefaultPackageId;
    }


    /// <summary>
    /// Returns the Package defined by the given PackageDefinition.
    /// </summary>
    /// <param name="packageDefinition">PackageDefinition to base Package from</param>
    /// <returns>Package configured by the given PackageDefinition</returns>
    public static Package CreatePackageFromDefinition(PackageDefinition packageDefinition)
    {
      // Parses the definition's Content in the same way as PackageDefinition.ToPackage, so
      // malformed or absent content throws.
      return new Package(new PropertyCollection(XElement.Parse(packageDefinition.Content())));
    }


    /// <summary>
    /// Tries the name directly first. The fallback maps the name to its resource file name and
    /// looks that up as a key in the same cache. Returns null when neither lookup succeeds, as for
    /// "None" or "Any". A null name makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public static Package GetStaticPackage(string packageName)
    {
      Package package = null;
      if (_packagesByName.TryGetValue(packageName, out package))
      {
        return package;
      }

      string resourceName;
      if (PackageNameResourceMapping.TryGetValue(packageName, out resourceName))
      {
        if (_packagesByName.TryGetValue(resourceName, out package))
        {
          return package;
        }
      }

      return null;
    }
  }
}
