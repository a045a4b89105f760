/*
 * Names of image metadata attributes, in alphabetical order: compass heading, date-time, GPS
 * altitude, direction, latitude and longitude, photographer and rotation.
 */
using System;

namespace alnevan.galnelio.media
{
    /// <summary>
    /// Media image attribute names.
    /// </summary>
    public static class MediaImageAttributes
    {
        public const string CompassHeading = "CompassHeading";
        /// <summary>
        /// Inside this class the name DateTime means this string constant and hides
        /// System.DateTime, even with using System in scope.
        /// </summary>
        public const string DateTime = "DateTime";
        public const string GpsAltitude = "GpsAltitude";
        public const string GpsDirection = "GpsDirection";
        public const string GpsLatitude = "GpsLatitude";
        public const string GpsLongitude = "GpsLongitude";
        public const string Photographer = "Photographer";
        public const string Rotation = "Rotation";
    }
}
