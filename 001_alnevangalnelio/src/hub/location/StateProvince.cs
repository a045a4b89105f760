/*
 * One state or province entry with a country code, its own code, a label and a resource key, all
 * stored as strings. Equality and hashing use only the pair of codes, so entries with different
 * labels or resource keys compare equal.
 */
using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
  public class StateProvince : Propertied
  {
    #region definitions
    public string CountryCode()
    {
      return Properties.String(Names.CountryCode);
    }

    public StateProvince CountryCode(string countryCode)
    {
      Properties.String(Names.CountryCode, countryCode);
      return this;
    }

    public string StateProvinceCode()
    {
      return Properties.String(Names.StateProvinceCode);
    }

    public StateProvince StateProvinceCode(string stateProvinceCode)
    {
      Properties.String(Names.StateProvinceCode, stateProvinceCode);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public StateProvince Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public string ResourceKey()
    {
      return Properties.String(Names.ResourceKey);
    }

    public StateProvince ResourceKey(string resourceKey)
    {
      Properties.String(Names.ResourceKey, resourceKey);
      return this;
    }
    #endregion definitions

    public StateProvince() : base(Names.StateProvince)
    {
    }

    public StateProvince(PropertyCollection properties) : base(properties)
    {
    }

    public override bool Equals(object obj)
    {
      if (obj is StateProvince stateProvince)
      {
        // Two entries match when both codes are equal; two null codes count as equal.
        return CountryCode() == stateProvince.CountryCode() &&  StateProvinceCode() == stateProvince.StateProvinceCode();
      }

      // Objects of any other type, and null, are never equal.
      return false;
    }

    public override int GetHashCode()
    {
      // Null codes hash as empty strings. The country code hash and the state or province code
      // hash are multiplied, so equal code pairs always give equal hashes.
      return (CountryCode() ?? string.Empty).GetHashCode() * (StateProvinceCode() ?? string.Empty).GetHashCode();
    }

    private static class Names
    {
      public const string CountryCode = "CountryCode";
      public const string Label = "Label";
      public const string ResourceKey = "ResourceKey";
      public const string StateProvince = "StateProvince";
      public const string StateProvinceCode = "StateProvinceCode";
    }
  }
}
