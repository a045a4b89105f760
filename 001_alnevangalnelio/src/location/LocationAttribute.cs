/*
 * Attribute names for location records, each value equal to its member name: identity, hierarchy,
 * address and geolocation, project and site details, units, and the component measurements after
 * the components marker.
 */
using System;

namespace alnevan.galnelio.location
{
    public static class LocationAttribute
    {
        public const string Address = "Address";
        public const string Attachments = "Attachments";
        public const string Description = "Description";
        /// <summary>
        /// Same value as GeoLocationXml.GeoLocations.
        /// </summary>
        public const string GeoLocations = "GeoLocations";
        public const string Notes = "Notes";
        public const string Parent = "Parent";
        public const string ParentPath = "ParentPath";
        public const string Type = "Type";
        public const string Identifier = "Identifier";
        public const string Name = "Name";
        public const string ProjectName = "ProjectName";
        public const string SiteName = "SiteName";
        public const string LinearUnits = "LinearUnits";
        public const string AreaUnits = "AreaUnits";
        public const string VolumeUnits = "VolumeUnits";
        public const string CurrencyUnit = "CurrencyUnit";
        public const string AreaMeasurement = "AreaMeasurement";
        public const string ProjectDescription = "ProjectDescription";
        public const string SiteDescription = "SiteDescription";
        public const string Phase = "Phase";
        /// <summary>
        /// Last of the location-level names; those below the components marker describe components
        /// such as heights, areas and spaces.
        /// </summary>
        public const string OmniClassCode = "OmniClassCode";
        // components
        public const string Elevation = "Elevation";
        public const string Height = "Height";
        public const string RoomTag = "RoomTag";
        public const string UsableHeight = "UsableHeight";
        public const string GrossArea = "GrossArea";
        public const string NetArea = "NetArea";
        public const string Spaces = "Spaces";
    }
}
