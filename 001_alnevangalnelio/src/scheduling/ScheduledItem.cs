/*
 * Base for scheduled items: identity (Key, EntityDef, ConcurrencyKey), a ScheduleType with
 * optional initial and recurring Schedule, next-run state, a completed run count, run-as identity
 * and flags for deactivation and transaction suppression. Derived classes set EntityDef and
 * usually ScheduleType in their own constructors. The protected copy constructor lets them clone
 * an item, copying the schedules and key as copyKeys directs.
 */
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.scheduling
{
	public abstract class ScheduledItem
	{
		#region Fields
		private EntityKey _key;
		private String _entityDef;
		private String _concurrencyKey;
		private ScheduleType _scheduleType;
		private Schedule _initialSchedule;
		private Schedule _recurringSchedule;
		private Boolean _nextRunCalculated;
		private DateTime _nextRun;
		private String _nextRunScript;
		private Int64 _completedRuns;
		private String _runAsUserKey;
		private Boolean _runAsPlatformServiceAccount;
		#endregion
		#region Properties
		public EntityKey Key { get { return (_key); } set { _key = value; } }
		public String EntityDef { get { return (_entityDef); } set { _entityDef = value; } }
		public String ConcurrencyKey { get { return (_concurrencyKey); } set { _concurrencyKey = value; } }
		public ScheduleType ScheduleType { get { return (_scheduleType); } set { _scheduleType = value; } }
		public Schedule InitialSchedule { get { return (_initialSchedule); } set { _initialSchedule = value; } }
		public Schedule RecurringSchedule { get { return (_recurringSchedule); } set { _recurringSchedule = value; } }
		public Boolean NextRunCalcluated { get { return (_nextRunCalculated); } set { _nextRunCalculated = value; } }
		public DateTime NextRun { get { return (_nextRun); } set { _nextRun = value; } }
		public String NextRunScript { get { return (_nextRunScript); } set { _nextRunScript = value; } }
		public Int64 CompletedRuns { get { return (_completedRuns); } set { _completedRuns = value; } }
		public String RunAsUserKey { get { return (_runAsUserKey); } set { _runAsUserKey = value; } }
		public Boolean RunAsPlatformServiceAccount { get { return (_runAsPlatformServiceAccount); } set { _runAsPlatformServiceAccount = value; } }
		public Boolean DeactivateAfterRunning { get; set; }
		public Boolean DeactivateScheduleAfterRunning { get; set; }
		public Boolean SuppressTransaction { get; set; }
		#endregion

		#region Constructors

		/// <summary>
		/// Gives every new item a blank EntityKey, so Key is non-null unless later set to null.
		/// </summary>
		protected ScheduledItem()
		{
			this.Key = new EntityKey();
		}

		/// <summary>
		/// Copies identity, run counters, next-run data and run-as settings; each non-null schedule
		/// is rebuilt through Schedule's copy constructor with the same copyKeys, and a null one
		/// stays null. NextRunCalcluated, DeactivateAfterRunning, DeactivateScheduleAfterRunning
		/// and SuppressTransaction are not carried over and stay false in the copy.
		/// </summary>
		protected ScheduledItem(ScheduledItem scheduledItem, Boolean copyKeys)
		{
			EntityDef = scheduledItem.EntityDef;
			ConcurrencyKey = scheduledItem.ConcurrencyKey;
			CompletedRuns = scheduledItem.CompletedRuns;
			NextRun = scheduledItem.NextRun;
			NextRunScript = scheduledItem.NextRunScript;
			this.Key = (copyKeys == true && scheduledItem.Key != null) ? new EntityKey(scheduledItem.Key) : new EntityKey();
			ScheduleType = scheduledItem.ScheduleType;
			if (scheduledItem.InitialSchedule != null)
			{
				InitialSchedule = new Schedule(scheduledItem.InitialSchedule, copyKeys);
			}
			if (scheduledItem.RecurringSchedule != null)
			{
				RecurringSchedule = new Schedule(scheduledItem.RecurringSchedule, copyKeys);
			}
			RunAsUserKey = scheduledItem.RunAsUserKey;
			RunAsPlatformServiceAccount = scheduledItem.RunAsPlatformServiceAccount;
		}

		#endregion

		/// <summary>
		/// Parses the text into a ScheduleType through utility.EnumHelper and stores it.
		/// </summary>
		public void SetScheduleType(string scheduleTypeString)
		{
			ScheduleType = utility.EnumHelper<ScheduleType>.Parse(scheduleTypeString);
		}
	}
}
