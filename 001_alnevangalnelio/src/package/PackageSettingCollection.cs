/*
 * Property-backed list of PackageSetting items, started under a name or bound to an existing node,
 * with PackageSetting.Create building each item.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.package
{
  public class PackageSettingCollection : PropertiedCollection<PackageSetting>
  {
    public PackageSettingCollection(string name)
      : base(name, PackageSetting.Create)
    { }


    public PackageSettingCollection(PropertyCollection properties)
      : base(properties, PackageSetting.Create)
    { }
  }
}
