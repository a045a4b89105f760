/*
 * A property-backed collection of PackageDefinition items, either started empty under a given name
 * or bound to an existing node, with PackageDefinition.Create building each item.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.common;

namespace alnevan.galnelio.package
{
  public class PackageDefinitionCollection : PropertiedCollection<PackageDefinition>
  {
    public PackageDefinitionCollection(string collectionName)
      : base(collectionName, PackageDefinition.Create)
    { }

    public PackageDefinitionCollection(PropertyCollection properties)
      : base(properties, PackageDefinition.Create)
    { }
  }
}
