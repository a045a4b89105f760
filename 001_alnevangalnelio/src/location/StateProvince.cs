/*
 * State or province value identified by country code and state or province code; Label and
 * ResourceKey are ignored by equality.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
  [DataContract]
  public class StateProvince
  {

    [DataMember]
    public string CountryCode { get; set; }
    
    [DataMember]
    public string StateProvinceCode { get; set; }
    
    [DataMember]
    public string Label { get; set; }

    [DataMember]
    public string ResourceKey { get; set; }

    public override bool Equals(object obj)
    {
      return obj is StateProvince objA && CountryCode == objA?.CountryCode && StateProvinceCode == objA?.StateProvinceCode;
    }

    public override int GetHashCode()
    {
      // Null codes hash as empty strings, which matches Equals treating two nulls as equal.
      return (CountryCode ?? string.Empty).GetHashCode() * (StateProvinceCode ?? string.Empty).GetHashCode();
    }

    public override string ToString()
    {
      return Label;
    }
  }
}
