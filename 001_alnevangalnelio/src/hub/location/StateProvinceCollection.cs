/*
 * Collection of StateProvince entries named "StatesProvinces". Its factory wraps each stored entry
 * as a StateProvince whatever its PropertyName is.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
  public class StateProvinceCollection : PropertiedCollection<StateProvince>
  {
    public StateProvinceCollection() : base(Names.StatesProvinces, createStateProvince)
    {
    }

    public StateProvinceCollection(PropertyCollection properties) :
      base(properties, createStateProvince)
    {
    }

    private static StateProvince createStateProvince(PropertyCollection properties)
    {
      return new StateProvince(properties);
    }

    private static class Names
    {
      public const string StatesProvinces = "StatesProvinces";
    }
  }
}
