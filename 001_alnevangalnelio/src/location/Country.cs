/*
 * Country value keyed by CountryCode. Equality and hash codes use only that code, with null hashed
 * as an empty string, so two countries with null codes are equal. ToString shows Label.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
  [DataContract]
  public class Country : INotifyPropertyChanged
  {
    [DataMember]
    public string CountryCode { get; set; }

    [DataMember]
    public string Label { get; set; }

    [DataMember]
    public string ResourceKey { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public override bool Equals(object obj)
    {
      return obj is Country objA && CountryCode == objA?.CountryCode;
    }

    public override int GetHashCode()
    {
      return (CountryCode ?? string.Empty).GetHashCode();
    }

    public override string ToString()
    {
      return Label;
    }
  }
}
