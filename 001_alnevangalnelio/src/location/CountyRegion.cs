/*
 * County or region value identified by its country, state or province, and county or region codes;
 * Label and ResourceKey do not take part in equality.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
  [DataContract]
  public class CountyRegion
  {
    [DataMember]
    public string CountryCode { get; set; }
    
    [DataMember]
    public string StateProvinceCode { get; set; }
    
    [DataMember]
    public string CountyRegionCode { get; set; }
    
    [DataMember]
    public string Label { get; set; }

    [DataMember]
    public string ResourceKey { get; set; }

    public override bool Equals(object obj)
    {
      return obj is CountyRegion objA && CountryCode == objA?.CountryCode && StateProvinceCode == objA?.StateProvinceCode &&
             CountyRegionCode == objA?.CountyRegionCode;
    }

    public override int GetHashCode()
    {
      // Null codes hash as empty strings, and the product of the three hashes wraps on overflow in
      // the default unchecked context.
      return (CountryCode ?? string.Empty).GetHashCode() * 
             (StateProvinceCode ?? string.Empty).GetHashCode() * 
             (CountyRegionCode ?? string.Empty).GetHashCode();
    }

    public override string ToString()
    {
      return Label;
    }
  }
}
