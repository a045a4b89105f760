/*
 * Location lookup commands; with DataContract and EnumMember they serialize by member name, so
 * renaming one changes its wire value.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
    [DataContract]
    public enum LocationCommand
    {
        [EnumMember]
        GetAddressesForGeoLocation,

        [EnumMember]
        GetCountiesRegionsList,

        [EnumMember]
        GetCountriesList,

        [EnumMember]
        GetGeoLocationsForAddress,

        [EnumMember]
        GetStatesProvincesList
    }
}
