/*
 * Maps each part of a recurrence rule to a path string held in the property collection. The parts
 * are frequency, end by, until, count, interval, the seven weekday entries, month day, month, day
 * of week and its frequency, and fixed day. Each getter returns the stored path, or the matching
 * DefinitionDefaults name when Properties.String returns null, so a new definition resolves every
 * part before any setter is called. Each setter writes its path under the same key its getter
 * reads and returns this for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class RecurrenceDefinition : Propertied
	{
		/// <summary>
		/// Fallback path for each part, used when the stored value is null. Each value equals its
		/// getter's name without the Path suffix; for example, ByDayMondayPath falls back to
		/// ByDayMonday.
		/// </summary>
		private static class DefinitionDefaults
		{
			public const string Frequency = "Frequency";
			public const string EndBy = "EndBy";
			public const string Until = "Until";
			public const string Count = "Count";
			public const string Interval = "Interval";
			public const string ByDaySunday = "ByDaySunday";
			public const string ByDayMonday = "ByDayMonday";
			public const string ByDayTuesday = "ByDayTuesday";
			public const string ByDayWednesday = "ByDayWednesday";
			public const string ByDayThursday = "ByDayThursday";
			public const string ByDayFriday = "ByDayFriday";
			public const string ByDaySaturday = "ByDaySaturday";
			public const string ByMonthDay = "ByMonthDay";
			public const string ByMonth = "ByMonth";
			public const string ByDayOfWeek = "ByDayOfWeek";
			public const string ByDayOfWeekFrequency = "ByDayOfWeekFrequency";
			public const string ByFixedDay = "ByFixedDay";
		}

		/// <summary>
		/// Keys under which the configured paths are stored. The RecurrenceDefinition entry is the
		/// node name passed to the base by the parameterless constructor. Most getters and setters
		/// use literal strings equal to these values.
		/// </summary>
		private static class Names
		{
			public const string RecurrenceDefinition = "RecurrenceDefinition";
			public const string FrequencyPath = "FrecuencyPath";
			public const string EndByPath = "EndByPath";
			public const string UntilPath = "UntilPath";
			public const string CountPath = "CountPath";
			public const string IntervalPath = "IntervalPath";
			public const string ByDaySundayPath = "ByDaySundayPath";
			public const string ByDayMondayPath = "ByDayMondayPath";
			public const string ByDayTuesdayPath = "ByDayTuesdayPath";
			public const string ByDayWednesdayPath = "ByDayWednesdayPath";
			public const string ByDayThursdayPath = "ByDayThursdayPath";
			public const string ByDayFridayPath = "ByDayFridayPath";
			public const string ByDaySaturdayPath = "ByDaySaturdayPath";
			public const string ByMonthDayPath = "ByMonthDayPath";
			public const string ByMonthPath = "ByMonthPath";
			public const string ByDayOfWeekPath = "ByDayOfWeekPath";
			public const string ByDayOfWeekFrequencyPath = "ByDayOfWeekFrequencyPath";
			public const string ByFixedDayPath = "ByFixedDayPath";
		}

		/// <summary>
		/// With nothing stored, this returns Frequency. After FrequencyPath("Rule.Freq") is called,
		/// it returns Rule.Freq.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string FrequencyPath()
		{
			return Properties.String(Names.FrequencyPath) ?? DefinitionDefaults.Frequency;
		}

		/// <summary>
		/// Writes under the literal key FrecuencyPath, which is the same string as
		/// Names.FrequencyPath, so the getter reads back what is written here.
		/// </summary>
		public RecurrenceDefinition FrequencyPath(string frequency)
		{
			Properties.String("FrecuencyPath", frequency);
			return this;
		}

		/// <summary>
		/// Returns EndBy when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string EndByPath()
		{
			return Properties.String("EndByPath") ?? DefinitionDefaults.EndBy;
		}

		public RecurrenceDefinition EndByPath(string endBy)
		{
			Properties.String("EndByPath", endBy);
			return this;
		}

		/// <summary>
		/// Returns Until when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string UntilPath()
		{
			return Properties.String("UntilPath") ?? DefinitionDefaults.Until;
		}

		public RecurrenceDefinition UntilPath(string until)
		{
			Properties.String("UntilPath", until);
			return this;
		}

		/// <summary>
		/// Returns Count when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string CountPath()
		{
			return Properties.String("CountPath") ?? DefinitionDefaults.Count;
		}

		public RecurrenceDefinition CountPath(string count)
		{
			Properties.String("CountPath", count);
			return this;
		}

		/// <summary>
		/// Returns Interval when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string IntervalPath()
		{
			return Properties.String("IntervalPath") ?? DefinitionDefaults.Interval;
		}

		public RecurrenceDefinition IntervalPath(string interval)
		{
			Properties.String("IntervalPath", interval);
			return this;
		}

		/// <summary>
		/// Each weekday has its own path, Sunday through Saturday, so a rule can bind seven
		/// separate day values. When unset, Sunday resolves to ByDaySunday, and each other day
		/// resolves to its own ByDay name.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string ByDaySundayPath()
		{
			return Properties.String("ByDaySundayPath") ?? DefinitionDefaults.ByDaySunday;
		}

		public RecurrenceDefinition ByDaySundayPath(string bySunday)
		{
			Properties.String("ByDaySundayPath", bySunday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayMondayPath()
		{
			return Properties.String("ByDayMondayPath") ?? DefinitionDefaults.ByDayMonday;
		}

		public RecurrenceDefinition ByDayMondayPath(string byMonday)
		{
			Properties.String("ByDayMondayPath", byMonday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayTuesdayPath()
		{
			return Properties.String("ByDayTuesdayPath") ?? DefinitionDefaults.ByDayTuesday;
		}

		public RecurrenceDefinition ByDayTuesdayPath(string byTuesday)
		{
			Properties.String("ByDayTuesdayPath", byTuesday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayWednesdayPath()
		{
			return Properties.String("ByDayWednesdayPath") ?? DefinitionDefaults.ByDayWednesday;
		}

		public RecurrenceDefinition ByDayWednesdayPath(string byWednesday)
		{
			Properties.String("ByDayWednesdayPath", byWednesday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayThursdayPath()
		{
			return Properties.String("ByDayThursdayPath") ?? DefinitionDefaults.ByDayThursday;
		}

		public RecurrenceDefinition ByDayThursdayPath(string byThursday)
		{
			Properties.String("ByDayThursdayPath", byThursday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayFridayPath()
		{
			return Properties.String("ByDayFridayPath") ?? DefinitionDefaults.ByDayFriday;
		}

		public RecurrenceDefinition ByDayFridayPath(string byFriday)
		{
			Properties.String("ByDayFridayPath", byFriday);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDaySaturdayPath()
		{
			return Properties.String("ByDaySaturdayPath") ?? DefinitionDefaults.ByDaySaturday;
		}

		public RecurrenceDefinition ByDaySaturdayPath(string bySaturday)
		{
			Properties.String("ByDaySaturdayPath", bySaturday);
			return this;
		}

		/// <summary>
		/// Returns ByMonthDay when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string ByMonthDayPath()
		{
			return Properties.String("ByMonthDayPath") ?? DefinitionDefaults.ByMonthDay;
		}

		public RecurrenceDefinition ByMonthDayPath(string byMonthDay)
		{
			Properties.String("ByMonthDayPath", byMonthDay);
			return this;
		}

		/// <summary>
		/// Returns ByMonth when no path is stored.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string ByMonthPath()
		{
			return Properties.String("ByMonthPath") ?? DefinitionDefaults.ByMonth;
		}

		public RecurrenceDefinition ByMonthPath(string byMonth)
		{
			Properties.String("ByMonthPath", byMonth);
			return this;
		}

		/// <summary>
		/// Day of week and its frequency are separate paths. When unset, they resolve to
		/// ByDayOfWeek and ByDayOfWeekFrequency.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string ByDayOfWeekPath()
		{
			return Properties.String("ByDayOfWeekPath") ?? DefinitionDefaults.ByDayOfWeek;
		}

		public RecurrenceDefinition ByDayOfWeekPath(string byDayOfWeek)
		{
			Properties.String("ByDayOfWeekPath", byDayOfWeek);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ByDayOfWeekFrequencyPath()
		{
			return Properties.String("ByDayOfWeekFrequencyPath") ?? DefinitionDefaults.ByDayOfWeekFrequency;
		}

		public RecurrenceDefinition ByDayOfWeekFrequencyPath(string byDayOfWeekFrequency)
		{
			Properties.String("ByDayOfWeekFrequencyPath", byDayOfWeekFrequency);
			return this;
		}

		/// <summary>
		/// Returns ByFixedDay when no path is stored; this is the last part covered by
		/// DefinitionDefaults.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string ByFixedDayPath()
		{
			return Properties.String("ByFixedDayPath") ?? DefinitionDefaults.ByFixedDay;
		}

		public RecurrenceDefinition ByFixedDayPath(string byFixedDay)
		{
			Properties.String("ByFixedDayPath", byFixedDay);
			return this;
		}

		/// <summary>
		/// Names the node RecurrenceDefinition. Every getter returns its default until a setter is
		/// called.
		/// </summary>
		public RecurrenceDefinition() : base(Names.RecurrenceDefinition)
		{
		}

		/// <summary>
		/// Wraps an existing collection. Any part whose stored value is null still resolves to its
		/// default.
		/// </summary>
		public RecurrenceDefinition(PropertyCollection properties) : base(properties)
		{
		}
	}
}
