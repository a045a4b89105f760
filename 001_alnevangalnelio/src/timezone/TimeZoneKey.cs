/*
 * Declared in namespace alnevan.galnelio.timeZone, which C# treats as distinct from timezone.
 */
namespace alnevan.galnelio.timeZone
{
    public static class TimeZoneKey
    {
        public const string UTC = @"UTC";
    }
}
