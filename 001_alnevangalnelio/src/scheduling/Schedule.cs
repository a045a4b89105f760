/*
 * Holds one schedule definition: a From start time, minute, hour, day, week and month offsets, an
 * Expiration, alignment settings and an EntityKey identifying the record. Both constructors leave
 * Key non-null. The copy constructor duplicates every setting and, depending on copyKeys, either
 * clones the source key or gives the copy a blank one.
 */
namespace alnevan.galnelio.scheduling
{
	using alnevan.galnelio.entity;
	using System;


	public class Schedule
	{
		private EntityKey _key;
		private DateTime _from;
		private Int64 _minuteOffset;
		private Int64 _hourOffset;
		private Int64 _dayOffset;
		private Int64 _weekOffset;
		private Int64 _monthOffset;
		private DateTime _expiration;
		private Boolean _usesAlignment;
		private Boolean _resetTimeOffset;
		private TimeAlignmentType _alignmentType;

		public EntityKey Key { get { return (_key); } set { _key = value; } }
		public DateTime From { get { return (_from); } set { _from = value; } }
		public Int64 MinuteOffset { get { return (_minuteOffset); } set { _minuteOffset = value; } }
		public Int64 HourOffset { get { return (_hourOffset); } set { _hourOffset = value; } }
		public Int64 DayOffset { get { return (_dayOffset); } set { _dayOffset = value; } }
		public Int64 WeekOffset { get { return (_weekOffset); } set { _weekOffset = value; } }
		public Int64 MonthOffset { get { return (_monthOffset); } set { _monthOffset = value; } }
		public DateTime Expiration { get { return (_expiration); } set { _expiration = value; } }
		public Boolean UsesAlignment { get { return (_usesAlignment); } set { _usesAlignment = value; } }
		public Boolean ResetTimeOffset { get { return (_resetTimeOffset); } set { _resetTimeOffset = value; } }
		public TimeAlignmentType AlignmentType { get { return (_alignmentType); } set { _alignmentType = value; } }

		public Schedule()
		{
			this.Key = new EntityKey();
		}

		/// <summary>
		/// The source must not be null, since its properties are read unguarded. Key becomes new
		/// EntityKey(schedule.Key) only when copyKeys is true and the source key exists; otherwise
		/// it is a fresh EntityKey, as from the default constructor, so copyKeys false yields a
		/// copy sharing no key with the source.
		/// </summary>
		public Schedule(Schedule schedule, Boolean copyKeys)
		{
			this.From = schedule.From;
			this.MinuteOffset = schedule.MinuteOffset;
			this.HourOffset = schedule.HourOffset;
			this.DayOffset = schedule.DayOffset;
			this.WeekOffset = schedule.WeekOffset;
			this.MonthOffset = schedule.MonthOffset;
			this.Expiration = schedule.Expiration;
			this.UsesAlignment = schedule.UsesAlignment;
			this.AlignmentType = schedule.AlignmentType;
			this.ResetTimeOffset = schedule.ResetTimeOffset;
			this.Key = (copyKeys == true && schedule.Key != null) ? new EntityKey(schedule.Key) : new EntityKey();
		}
	}
}
