/*
 * Maps a weather collection schedule to and from XML through LoaderBase: a key, a schedule type,
 * three date-time values, a periodicity and a time zone id. On read, a missing Key becomes a new
 * EntityKey, so Key is set after every load.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class WeatherCollectionScheduleLoader : LoaderBase<WeatherCollectionSchedule>
    {
        public WeatherCollectionScheduleLoader() : base("WeatherCollectionSchedule", "WeatherCollectionSchedules") { }

        protected override void createFromXml(XElement scheduleXml, WeatherCollectionSchedule schedule)
        {
            // When Key is absent, a new EntityKey is assigned instead of keeping the constructed
            // value.
            if (scheduleXml.Element("Key") != null)
            {
                var entityKeyLoader = new EntityKeyLoader();
                schedule.Key = entityKeyLoader.CreateFromXml(scheduleXml.Element("Key"));
            }
            else
            {
                schedule.Key = new EntityKey();
            }

            // Unlike the other enum reads in these loaders, no fallback value is passed here.
            schedule.ScheduleType = EnumHelper<WeatherCollectionSchedule.Type>.Parse(scheduleXml.GetString("ScheduleType"));

            // The daily start and end are stored as full date-time values, read with GetDateTime.
            schedule.CaptureEnd = scheduleXml.GetDateTime("CaptureEnd");
            schedule.DailyStartTime = scheduleXml.GetDateTime("DailyStartTime");
            schedule.DailyEndTime = scheduleXml.GetDateTime("DailyEndTime");
            schedule.Periodicity = scheduleXml.GetTimeSpan("Periodicity");
            // The id is read as a long and then narrowed with an explicit cast to byte, so only
            // values from 0 to 255 are kept unchanged.
            schedule.TimeZoneId = (byte)scheduleXml.GetLong("TimeZoneId");
        }

        protected override void createXml(WeatherCollectionSchedule schedule, XElement scheduleXml)
        {
            var entityKeyLoader = new EntityKeyLoader();
            // The key is always written, which pairs with the reader's handling of Key.
            scheduleXml.Add(entityKeyLoader.CreateXml(schedule.Key));

            scheduleXml.SetValue("ScheduleType", EnumHelper<WeatherCollectionSchedule.Type>.ToString(schedule.ScheduleType));

            scheduleXml.SetValue("CaptureEnd", schedule.CaptureEnd);
            scheduleXml.SetValue("DailyStartTime", schedule.DailyStartTime);
            scheduleXml.SetValue("DailyEndTime", schedule.DailyEndTime);
            scheduleXml.SetValue("Periodicity", schedule.Periodicity);
            scheduleXml.SetValue("TimeZoneId", schedule.TimeZoneId);
        }
    }
}
