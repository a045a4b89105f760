/*
 * Holds one account's email summary settings and its last and next run state as plain get/set
 * properties with no logic of their own. The loader in this document fills an instance from XML
 * and writes it back, mapping absent run times to null.
 */
using alnevan.galnelio.account;
using alnevan.galnelio.common;
using System;

namespace alnevan.galnelio.scheduling.EmailSummaryNotification
{
	public class EmailSummaryNotificationSettingData
	{
		private long _accountSettingId;
		public long AccountSettingId
		{
			get { return _accountSettingId; }
			set { _accountSettingId = value; }
		}

		private long _domainId;
		public long DomainId
		{
			get { return _domainId; }
			set { _domainId = value; }
		}

		private long _shardId;
		public long ShardId
		{
			get { return _shardId; }
			set { _shardId = value; }
		}

		private long _accountId;
		public long AccountId
		{
			get { return _accountId; }
			set { _accountId = value; }
		}

		private string _lastRunStatus;
		public string EmailSummaryLastRunStatus
		{
			get { return _lastRunStatus; }
			set { _lastRunStatus = value; }
		}

		/// <summary>
		/// Null means no last run is recorded; the loader turns a missing value, or a stored
		/// DateTime.MinValue, into null here.
		/// </summary>
		private DateTime? _lastRunDateTime;
		public DateTime? EmailSummaryLastRunDateTime
		{
			get { return _lastRunDateTime; }
			set { _lastRunDateTime = value; }
		}

		private string _lastRunDetails;
		public string EmailSummaryLastRunDetails
		{
			get { return _lastRunDetails; }
			set { _lastRunDetails = value; }
		}

		/// <summary>
		/// Per-user next run time, null when none is stored; the loader writes it to XML only when
		/// it has a value.
		/// </summary>
		private DateTime? _nextRunDateTime;
		public DateTime? EmailSummaryNextRunDateTime
		{
			get { return _nextRunDateTime; }
			set { _nextRunDateTime = value; }
		}


		/// <summary>
		/// The loader uses Daily as the fallback passed to GetEnum when reading this value.
		/// </summary>
		private EmailFrequency _summaryFrequency;
		public EmailFrequency SummaryFrequency
		{
			get { return _summaryFrequency; }
			set { _summaryFrequency = value; }
		}

		private bool _sendSummaryWhenNoNewMessageOrOpenTasks;
		public bool SendSummaryWhenNoNewMessageOrOpenTasks
		{
			get { return _sendSummaryWhenNoNewMessageOrOpenTasks; }
			set { _sendSummaryWhenNoNewMessageOrOpenTasks = value; }
		}

		/// <summary>
		/// Day of week in UTC; the loader uses Friday as the fallback passed to GetEnum when
		/// reading it.
		/// </summary>
		private DayOfWeek _summaryDayUtc;
		public DayOfWeek SummaryDayUtc
		{
			get { return _summaryDayUtc; }
			set { _summaryDayUtc = value; }
		}

		private DateTime _summaryTimeUtc;
		public DateTime SummaryTimeUtc
		{
			get { return _summaryTimeUtc; }
			set { _summaryTimeUtc = value; }
		}

		private DateTime _calculatedTimeUtc;
		public DateTime CalculatedTimeUtc
		{
			get { return _calculatedTimeUtc; }
			set { _calculatedTimeUtc = value; }
		}
    }
}
