namespace alnevan.galnelio.location
{
  /// <summary>
  /// One named part of an address, such as its city or postal code.
  /// </summary>
  public class AddressPart
  {
    public string Name { get; set; }
  }
}
