/*
 * Edits the schedule of a time-based trigger, adding minute, hour and day offsets to the general
 * trigger properties it inherits. Each offset property goes through Resource.Schedule() on every
 * read and write, so the values live only in the trigger resource. Cloning builds a fresh view
 * model around a new trigger resource made from a clone of this trigger's properties.
 */
using System.ComponentModel;
using Gemini.Modules.Inspector;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.triggers;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using alnevan.resourcebuilder.kBuilder.Settings;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Trigger
{
    public class TimeTriggerViewModel : TriggerViewModel, ICloneableViewModel
    {
        public new alnevan.galnelio.triggers.TimeTrigger Resource => (alnevan.galnelio.triggers.TimeTrigger)base.Resource;

        [Category("Schedule")]
        [DisplayName("Minute Offset")]
        public int? MinuteOffset
        {
            get => Resource.Schedule().MinuteOffset();
            set
            {
                // Lifted int? comparison: changing null to 0, or 0 to null, counts as a change.
                // Setting the same value, including null over null, neither writes nor marks
                // dirty.
                if (Resource.Schedule().MinuteOffset() != value)
                {
                    Resource.Schedule().MinuteOffset(value);
                    DirtyNotifyOfPropertyChange(nameof(MinuteOffset));
                }
            }
        }

        [Category("Schedule")]
        [DisplayName("Hour Offset")]
        public int? HourOffset
        {
            get => Resource.Schedule().HourOffset();
            set
            {
                if (Resource.Schedule().HourOffset() != value)
                {
                    Resource.Schedule().HourOffset(value);
                    DirtyNotifyOfPropertyChange(nameof(HourOffset));
                }
            }
        }

        [Category("Schedule")]
        [DisplayName("Day Offset")]
        public int? DayOffset
        {
            get => Resource.Schedule().DayOffset();
            set
            {
                if (Resource.Schedule().DayOffset() != value)
                {
                    Resource.Schedule().DayOffset(value);
                    DirtyNotifyOfPropertyChange(nameof(DayOffset));
                }
            }
        }

        public TimeTriggerViewModel(alnevan.galnelio.triggers.TimeTrigger timeTrigger) : base(timeTrigger)
        {

        }

        /// <summary>
        /// Implemented explicitly, so it can only be called through ICloneableViewModel. The new
        /// view model gets its own TimeTrigger instead of sharing this one's resource object.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new TimeTriggerViewModel(new alnevan.galnelio.triggers.TimeTrigger(Resource.Properties.Clone()));
        }
    }
}
