/*
 * Two time zone commands; GetTimeZone is 0 and the default.
 */
namespace alnevan.galnelio.timezone
{
    public enum TimeZoneCommand
    {
       GetTimeZone,
       GetTimeZonesList
    }
}
