/*
 * Plain record of a package reference: its position, optional domain id and key, package id, name
 * and label.
 */
namespace alnevan.galnelio.package
{
  public class PackageReference
  {
    public int Order { get; set; }
    public long? DomainId { get; set; }
    public string DomainKey { get; set; }
    public long Id { get; set; }
    public string Name { get; set; }
    public string Label { get; set; }

    public PackageReference()
    {
    }
  }
}
