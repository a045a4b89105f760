/*
 * Element names for geolocation XML, covering single and plural forms, latitude, longitude and
 * type.
 */
using System;

namespace alnevan.galnelio.location.loader
{
    public static class GeoLocationXml
    {
        public const string GeoLocation = "GeoLocation";
        public const string GeoLocations = "GeoLocations";
        public const string Latitude = "Latitude";
        public const string Longitude = "Longitude";
        public const string Type = "Type";
    }
}
