/*
 * Holds the settings of a scheduling step in the inherited Properties store. These include dates
 * and times given as paths, enable and no-end-date flags, a type, a frequency with an interval, an
 * offset and an event name. Several settings appear twice, once as a literal value and once as a
 * Path string under its own key, and the class only stores both. Getters read and setters write
 * under the keys in Names, and each setter returns this so calls chain. Type and Frequency are
 * stored as enum name strings and parsed back with a fallback, while the flags and numbers come
 * back nullable.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.scheduling;
using alnevan.galnelio.utility;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class ScheduleDirective : Directive
	{
		/// <summary>
		/// Schedule is the directive name passed to the base constructor; every other constant is a
		/// setting key.
		/// </summary>
		public static class Names
		{
			public const string Schedule = "Schedule";
			public const string Event = "Event";
			public const string BeginPath = "BeginPath";
			public const string EndPath = "EndPath";
			public const string TimeOffSetPath = "TimeOffSetPath";
			public const string Enabled = "Enabled";
			public const string EnabledPath = "EnabledPath";
			public const string NoEndDate = "NoEndDate";
			public const string NoEndDatePath = "NoEndDatePath";
			public const string Type = "Type";
			public const string Frequency = "Frequency";
			public const string FrequencyPath = "FrequencyPath";
			public const string Interval = "Interval";
			public const string IntervalPath = "IntervalPath";
			public const string Path = "Path";
			public const string ScheduleEndTime = "ScheduleEndTime";
			public const string Offset = "Offset";
			public const string OffsetType = "OffsetType";
		}

		private DirectiveCollection _directives;

		/// <summary>
		/// Each ...Path setting is a plain string kept beside a literal value of the same setting
		/// (Enabled, NoEndDate, Frequency, Interval). Choosing between the two is left to whatever
		/// reads this directive.
		/// </summary>
		[Bindable(true)]
		[PathEditor]
		public string Path() { return Properties.String(Names.Path); }

		public ScheduleDirective Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}
		[Bindable(true)]
		[PathEditor]
		public string BeginPath() { return Properties.String(Names.BeginPath); }

		public ScheduleDirective BeginPath(string scheduleBegin)
		{
			Properties.String(Names.BeginPath, scheduleBegin);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string EndPath() { return Properties.String(Names.EndPath); }
		public ScheduleDirective EndPath(string scheduleEnd)
		{
			Properties.String(Names.EndPath, scheduleEnd);
			return this;
		}
		[Bindable(true)]
		[PathEditor]
		public string TimeOffSetPath() { return Properties.String(Names.TimeOffSetPath); }

		public ScheduleDirective TimeOffSetPath(string scheduleTime)
		{
			Properties.String(Names.TimeOffSetPath, scheduleTime);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ScheduleEndTime() { return Properties.String(Names.ScheduleEndTime); }
		public ScheduleDirective ScheduleEndTime(string scheduleEndTime)
		{
			Properties.String(Names.ScheduleEndTime, scheduleEndTime);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string EnabledPath() { return Properties.String(Names.EnabledPath); }

		public ScheduleDirective EnabledPath(string enable)
		{
			Properties.String(Names.EnabledPath, enable);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string NoEndDatePath() { return Properties.String(Names.NoEndDatePath); }

		public ScheduleDirective NoEndDatePath(string noEndDate)
		{
			Properties.String(Names.NoEndDatePath, noEndDate);
			return this;
		}

		/// <summary>
		/// Passing null as the default keeps an unset key distinct from false, so callers can tell
		/// "not configured" apart from "disabled".
		/// </summary>
		[Bindable(true)]
		public bool? Enabled() { return Properties.BoolOrDefault(Names.Enabled, null); }

		public ScheduleDirective Enabled(bool enable)
		{
			Properties.Bool(Names.Enabled, enable);
			return this;
		}

		/// <summary>
		/// Called without an explicit default, so the result is whatever BoolOrDefault returns for
		/// a missing key; it is not converted to a plain bool here.
		/// </summary>
		[Bindable(true)]
		public bool? NoEndDate() { return Properties.BoolOrDefault(Names.NoEndDate); }

		public ScheduleDirective NoEndDate(bool noEndDate)
		{
			Properties.Bool(Names.NoEndDate, noEndDate);
			return this;
		}

		/// <summary>
		/// The setter stores type.ToString(), and the getter parses that string back with Recurring
		/// as the fallback given to EnumHelper. For example, Type(ScheduleType.Recurring) writes
		/// "Recurring", which reads back as Recurring.
		/// </summary>
		[Bindable(true)]
		public ScheduleType Type() { return EnumHelper<ScheduleType>.Parse(Properties.String(Names.Type), ScheduleType.Recurring); }

		public ScheduleDirective Type(ScheduleType type)
		{
			Properties.String(Names.Type, type.ToString());
			return this;
		}

		/// <summary>
		/// Frequency is stored the same way as Type, with Day as the fallback for parsing.
		/// </summary>
		[Bindable(true)]
		public DateOffsetType Frequency() { return EnumHelper<DateOffsetType>.Parse(Properties.String(Names.Frequency), DateOffsetType.Day); }
		public ScheduleDirective Frequency(DateOffsetType frequency)
		{
			Properties.String(Names.Frequency, frequency.ToString());
			return this;
		}

		[Bindable(true)]
		public string FrequencyPath() { return Properties.String(Names.FrequencyPath); }

		public ScheduleDirective FrequencyPath(string frequency)
		{
			Properties.String(Names.FrequencyPath, frequency);
			return this;
		}

		/// <summary>
		/// Returns null when no interval is stored. The setter also accepts null, so code reading
		/// this must handle a missing interval.
		/// </summary>
		[Bindable(true)]
		public int? Interval() { return Properties.IntOrDefault(Names.Interval); }
		public ScheduleDirective Interval(int? interval)
		{
			Properties.Int(Names.Interval, interval);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string IntervalPath() { return Properties.String(Names.IntervalPath); }

		public ScheduleDirective IntervalPath(string interval)
		{
			Properties.String(Names.IntervalPath, interval);
			return this;
		}
		/// <summary>
		/// Offset and OffsetType are not marked Bindable. OffsetType goes through EnumOrDefault and
		/// Enum rather than the ToString-and-parse pair used by Type and Frequency, and an unset
		/// OffsetType reads as Day.
		/// </summary>
		public int? Offset() { return Properties.IntOrDefault(Names.Offset); }

		public ScheduleDirective Offset(int? value)
		{
			Properties.Int(Names.Offset, value);
			return this;
		}

		public DateOffsetType OffsetType() { return Properties.EnumOrDefault(Names.OffsetType, DateOffsetType.Day); }

		public ScheduleDirective OffsetType(DateOffsetType value)
		{
			Properties.Enum(Names.OffsetType, value);
			return this;
		}

		[Bindable(true)]
		public string Event() { return Properties.String(Names.Event); }

		public ScheduleDirective Event(string eventName)
		{
			Properties.String(Names.Event, eventName);
			return this;
		}

		/// <summary>
		/// The directive name comes from Names.Schedule; every setting starts unset.
		/// </summary>
		public ScheduleDirective() : base(Names.Schedule) { }
		public ScheduleDirective(PropertyCollection properties) : base(properties) { }
	}
}
