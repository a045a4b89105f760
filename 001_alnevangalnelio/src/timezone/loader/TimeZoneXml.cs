/*
 * Names for time zone entries and their list; Id and BaseUtcOffset match TimeZoneInfo property
 * names, and Adjustments equals AdjustmentXml.Adjustments.
 */
namespace alnevan.galnelio.timezone.loader
{
    public static class TimeZoneXml
    {
        public const string Id = @"Id";
        public const string LocalizedDisplayName = @"LocalizedDisplayName";
        public const string ResourceKey = @"ResourceKey";
        public const string BaseUtcOffset = @"BaseUtcOffset";
        public const string Adjustments = @"Adjustments";
        public const string TimeZone = @"TimeZone";
        public const string TimeZones = @"TimeZones";
    }
}
