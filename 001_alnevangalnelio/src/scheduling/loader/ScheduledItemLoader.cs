/*
 * Serializes scheduled items and their schedules to and from XML. ScheduledItemLoader<T> is an
 * abstract base over LoaderBase that handles the fields every ScheduledItem shares: key, schedule
 * type, initial and recurring schedules, next run, completed runs and next run script. It hands
 * each Schedule to ScheduleLoader, and derived loaders call the base hook first, then add their
 * own fields. Reading and writing use the same element names, so a name changed in one method must
 * be changed in the other.
 */
using System.Xml.Linq;

using alnevan.galnelio.kpi.domain.extract;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.scheduling.loader
{
    /// <summary>
    /// Constrained to ScheduledItem types that have a parameterless constructor.
    /// </summary>
    public abstract class ScheduledItemLoader<T> : LoaderBase<T> where T : ScheduledItem, new()
    {
        protected ScheduledItemLoader(string singularXmlName, 
                                           string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {
        }

        /// <summary>
        /// Key, InitialSchedule and RecurringSchedule are read only when their elements are
        /// present, so a missing element leaves the property as the item's constructor set it.
        /// OneTime is the fallback passed to EnumHelper for ScheduleType.
        /// </summary>
        protected override void createFromXml(XElement scheduledItemXml, 
                                              T scheduledItem)
        {
            XElement keyElement = scheduledItemXml.Element("Key");
            if (keyElement != null)
            {
                scheduledItem.Key = new EntityKeyLoader().CreateFromXml(keyElement);
            }

            scheduledItem.ScheduleType = EnumHelper<ScheduleType>.Parse(scheduledItemXml.GetString("ScheduleType"), ScheduleType.OneTime);

            // One ScheduleLoader instance serves both schedules.
            ScheduleLoader scheduleLoader = new ScheduleLoader();

            XElement initialScheduleElement = scheduledItemXml.Element("InitialSchedule");
            if (initialScheduleElement != null)
            {
                scheduledItem.InitialSchedule = scheduleLoader.CreateFromXml(initialScheduleElement);
            }

            XElement recurringScheduleElement = scheduledItemXml.Element("RecurringSchedule");
            if (recurringScheduleElement != null)
            {
                scheduledItem.RecurringSchedule = scheduleLoader.CreateFromXml(recurringScheduleElement);
            }

            scheduledItem.NextRun = scheduledItemXml.GetDateTime("NextRun");
            scheduledItem.CompletedRuns = scheduledItemXml.GetLong("CompletedRuns");
            scheduledItem.NextRunScript = scheduledItemXml.GetString("NextRunScript");
        }

        /// <summary>
        /// Writes the same fields createFromXml reads. A null key or schedule is left out rather
        /// than written empty.
        /// </summary>
        protected override void createXml(T scheduledItem,
                                          XElement scheduledItemXml)
        {
            if (scheduledItem.Key != null)
            {
                scheduledItemXml.Add(new EntityKeyLoader(Session).CreateXml(scheduledItem.Key));
            }

            scheduledItemXml.SetValue("ScheduleType", scheduledItem.ScheduleType.ToString());

            ScheduleLoader scheduleLoader = new ScheduleLoader();

            if (scheduledItem.InitialSchedule != null)
            {
                // The element name passed here must match the one createFromXml looks up,
                // InitialSchedule or RecurringSchedule.
                scheduledItemXml.Add(scheduleLoader.CreateXml(scheduledItem.InitialSchedule, "InitialSchedule"));
            }

            if (scheduledItem.RecurringSchedule != null)
            {
                scheduledItemXml.Add(scheduleLoader.CreateXml(scheduledItem.RecurringSchedule, "RecurringSchedule"));
            }

            scheduledItemXml.SetValue("NextRun", scheduledItem.NextRun);
            scheduledItemXml.SetValue("CompletedRuns", scheduledItem.CompletedRuns);
            scheduledItemXml.SetValue("NextRunScript", scheduledItem.NextRunScript);
        }
    }

    /// <summary>
    /// Maps one Schedule's start time, offsets, expiration and alignment settings to and from XML.
    /// </summary>
    public class ScheduleLoader : LoaderBase<Schedule>
    {
        public ScheduleLoader() :
            base("Schedule", "Schedules")
        {
        }

        protected override void createFromXml(XElement scheduleXml,
                                              Schedule schedule)
        {
            XElement keyElement = scheduleXml.Element("Key");
            if (keyElement != null)
            {
                schedule.Key = new EntityKeyLoader(Session).CreateFromXml(keyElement);
            }

            schedule.From = scheduleXml.GetDateTime("From");
            schedule.MinuteOffset = scheduleXml.GetLong("MinuteOffset");
            // HourOffset is stored under the name Offset, and UsesAlignment under
            // UseTimeAlignment, on read and write alike. Changing either name on one side only
            // would lose the value on the next read.
            schedule.HourOffset = scheduleXml.GetLong("Offset");
            schedule.DayOffset = scheduleXml.GetLong("DayOffset");
            schedule.WeekOffset = scheduleXml.GetLong("WeekOffset");
            schedule.MonthOffset = scheduleXml.GetLong("MonthOffset");
            schedule.Expiration = scheduleXml.GetDateTime("Expiration");
            // Both flags default to false and AlignmentType to TimeAlignmentType.Default, the
            // fallbacks passed to the readers.
            schedule.UsesAlignment = scheduleXml.GetBool("UseTimeAlignment", false);
            schedule.ResetTimeOffset = scheduleXml.GetBool("ResetTimeOffset", false);
            schedule.AlignmentType = EnumHelper<TimeAlignmentType>.Parse(scheduleXml.GetString("AlignmentType"), TimeAlignmentType.Default);

        }

        /// <summary>
        /// Writes every field unconditionally except the key, which is added only when present.
        /// </summary>
        protected override void createXml(Schedule schedule,
                                          XElement scheduleXml)
        {

            if (schedule.Key != null)
            {
                scheduleXml.Add(new EntityKeyLoader(Session).CreateXml(schedule.Key));
            }
   
            scheduleXml.SetValue("From", schedule.From);
            scheduleXml.SetValue("MinuteOffset", schedule.MinuteOffset);
            scheduleXml.SetValue("Offset", schedule.HourOffset);
            scheduleXml.SetValue("DayOffset", schedule.DayOffset);
            scheduleXml.SetValue("WeekOffset", schedule.WeekOffset);
            scheduleXml.SetValue("MonthOffset", schedule.MonthOffset);
            scheduleXml.SetValue("Expiration", schedule.Expiration);
            scheduleXml.SetValue("UseTimeAlignment", schedule.UsesAlignment);
            scheduleXml.SetValue("ResetTimeOffset", schedule.ResetTimeOffset);
            scheduleXml.SetValue("AlignmentType", schedule.AlignmentType.ToString());
        }
    }

  }
