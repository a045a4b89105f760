/*
 * Wraps a property collection as a scheduled event definition: each getter reads a named entry
 * from Properties, and each setter writes that entry and returns the instance so calls can be
 * chained. Offset and OffsetType are stored separately, and an unset type reads back as Minute.
 * The condition is kept in a ConditionCollection that is created on the first Condition set or
 * rebuilt from a stored Condition child in onPropertiesSet. Condition() reads only the first entry
 * of that collection.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    [Bindable(true)]
    public class ScheduledEvent : Propertied
    {
        /// <summary>
        /// Null until a condition is set or a stored Condition child is found in onPropertiesSet;
        /// Condition() treats null as no condition.
        /// </summary>
        private ConditionCollection? _conditions;

        /// <summary>
        /// Gets the Event of this ScheduledEvent.
        /// </summary>
        [Bindable(true)]
        public string? Event()
        {
            return this.Properties.String(Names.Event);
        }

        public ScheduledEvent Event(string value)
        {
            this.Properties.String(Names.Event, value);
            return this;
        }

        /// <summary>
        /// Gets the StartTime of this ScheduledEvent.
        /// </summary>
        [Bindable(true)]
        public string? StartTime()
        {
            return this.Properties.String(Names.StartTime);
        }

        public ScheduledEvent StartTime(string value)
        {
            this.Properties.String(Names.StartTime, value);

            return this;
        }

        /// <summary>
        /// Gets the Offset relative to the StartTime.
        /// </summary>
        [Bindable(true)]
        public int? Offset()
        {
            // An unset offset comes back as null rather than zero, so callers can tell "no offset"
            // from an offset of 0.
            return this.Properties.IntOrDefault(Names.Offset, null);
        }

        public ScheduledEvent Offset(int? value)
        {
            this.Properties.Int(Names.Offset, value);

            return this;
        }


        [Bindable(true)]
        public DateOffsetType OffsetType()
        {
            // With no stored value the unit defaults to Minute, so an Offset of 15 with no type
            // set reads as 15 of DateOffsetType.Minute.
            return this.Properties.EnumOrDefault(Names.OffsetType, DateOffsetType.Minute);
        }

        public ScheduledEvent OffsetType(DateOffsetType value)
        {
            this.Properties.Enum(Names.OffsetType, value);

            return this;
        }


        /// <summary>
        /// Gets the HistoryLabel for the ScheduledEvent.
        /// </summary>
        [Bindable(true)]
        [alnevan.galnelio.resourcebuilder.attribute.LabelEditor]
        public string? HistoryLabel()
        {
            return this.Properties.String(Names.HistoryLabel);
        }

        public ScheduledEvent HistoryLabel(string? value)
        {
            this.Properties.String(Names.HistoryLabel, value);
            return this;
        }

        /// <summary>
        /// Gets the Condition for this.
        /// </summary>
        [Bindable(true)]
        public Condition? Condition()
        {
            // Copying the field to a local makes the null check and FirstOrDefault work on the
            // same collection.
            var conditions = _conditions;
            if (conditions == null)
                return null;

            return conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        public void Condition(Condition? condition)
        {
            // Replaces rather than appends. The collection is created under the Condition name on
            // first use and cleared on later calls, so Condition(a) then Condition(b) leaves only
            // b. Condition(null) leaves the collection present but empty, so Condition() returns
            // null. Unlike the other setters, this overload returns nothing.
            if (_conditions == null)
                _conditions = new ConditionCollection(this.Properties.New(Names.Condition));
            else
                _conditions.Clear();

            if (condition != null)
                _conditions.Add(condition);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledEvent"/> class.
        /// </summary>
        public ScheduledEvent()
            : base(nameof(ScheduledEvent))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledEvent"/> class.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public ScheduledEvent(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Called when properties set.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the condition wrapper from a stored Condition child, so an event built from
            // existing properties reports its condition; with no such child the field keeps its
            // current value.
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
                _conditions = new ConditionCollection(conditions);
        }

        /// <summary>
        /// Key names used in Properties; each equals the identifier it is named after.
        /// </summary>
        private static class Names
        {
            public const string ScheduledEvent = nameof(ScheduledEvent);
            public const string Event = nameof(Event);
            public const string StartTime = nameof(StartTime);
            public const string Offset = nameof(Offset);
            public const string OffsetType = nameof(OffsetType);
            public const string HistoryLabel = nameof(HistoryLabel);
            public const string Condition = nameof(Condition);
        }
    }
}
