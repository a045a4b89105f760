/*
 * Holds a scheduled automation job: the script to run, its parameters, a context user, and a
 * recurrence definition. That definition is made of frequency, date range, daily time window,
 * weekday flags, occurrence type and month. All values are plain fields behind get/set properties
 * with no validation, and IsDaily, IsWeekly, IsMonthly and IsYearly are derived from Frequency on
 * each read. The copy constructor hands the source and copyKeys to ScheduledItem, then copies
 * every job-specific value, creating new parameter and context-user objects instead of sharing the
 * source's.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.scheduling;
using System;

namespace alnevan.galnelio.automation
{
    public class AutomationJob : ScheduledItem
    {
        private string _scriptName;
        private ParameterCollection _parameters;
        private bool _isEnabled;
        private Entity _contextUser;
        private string _description;
        private bool _noEndDate;
        private FrequencyType _frequency;
        private TimeSpan _frequencyNumber;
        private FrequencyNumberType _frequencyNumbersType;
        private DateTime _startDate;
        private DateTime _endDate;
        private DateTime _dailyStartTime;
        private DateTime _dailyEndTime;
        private bool _recursMonday;
        private bool _recursTuesday;
        private bool _recursWednesday;
        private bool _recursThursday;
        private bool _recursFriday;
        private bool _recursSaturday;
        private bool _recursSunday;
        private OccurrenceType _occurs;
        private Month _month;

        /// <summary>
        /// Only Parameters is initialized. The other fields keep their defaults, so dates are
        /// DateTime.MinValue, flags are false and enums hold their zero value.
        /// </summary>
        public AutomationJob()
        {
            Parameters = new ParameterCollection();
        }

		/// <summary>
		/// copyKeys is handed to ScheduledItem only; the job-specific values below are copied the
		/// same way whatever its value.
		/// </summary>
		public AutomationJob( AutomationJob automationJob, bool copyKeys ) : base ( automationJob, copyKeys)
		{
			ScriptName = automationJob.ScriptName;

			// A fresh collection is always created, so a source with null Parameters yields an
			// empty collection rather than null.
			Parameters = new ParameterCollection();

			if( automationJob.Parameters != null )
			{
				foreach( Parameter parameter in automationJob.Parameters )
				{
					// Each parameter is added as a new Parameter built from the source one, so the
					// two jobs hold separate Parameter instances.
					Parameters.Add( new Parameter( parameter ) );
				}
			}
			
			IsEnabled = automationJob.IsEnabled;
			Description = automationJob.Description;
			// The copy gets a new Entity built from the source's ContextUser, with true as the
			// second argument, not the same instance.
			ContextUser = new Entity( automationJob.ContextUser, true );
			
			NoEndDate = automationJob.NoEndDate;

			// TimeSpan, enum, DateTime and bool are value types, so plain assignment is enough
			// from here on.
			FrequencyNumber = automationJob.FrequencyNumber;
			FrequencyNumbersType = automationJob.FrequencyNumbersType;

			StartDate = automationJob.StartDate;
			EndDate = automationJob.EndDate;

			DailyStartTime = automationJob.DailyStartTime;
			DailyEndTime = automationJob.DailyEndTime;

			Occurs = automationJob.Occurs;
			Frequency = automationJob.Frequency;
			Month = automationJob.Month;

			// The seven weekday flags are independent, so any combination, including none, can be
			// set.
			RecursMonday = automationJob.RecursMonday;
			RecursTuesday = automationJob.RecursTuesday;
			RecursWednesday = automationJob.RecursWednesday;
			RecursThursday = automationJob.RecursThursday;
			RecursFriday = automationJob.RecursFriday;
			RecursSaturday = automationJob.RecursSaturday;
			RecursSunday = automationJob.RecursSunday;

		}

		public string ScriptName
        {
            get { return _scriptName; }
            set { _scriptName = value; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public Entity ContextUser 
        { 
            get { return _contextUser; }
            set { _contextUser = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool NoEndDate 
        { 
            get { return _noEndDate; }
            set { _noEndDate = value; }
        }
        
		public FrequencyType Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public TimeSpan FrequencyNumber
        {
            get { return _frequencyNumber; }
            set { _frequencyNumber = value; }
        }

        public FrequencyNumberType FrequencyNumbersType
        {
            get { return _frequencyNumbersType; }
            set { _frequencyNumbersType = value; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public DateTime DailyStartTime
        {
            get { return _dailyStartTime; }
            set { _dailyStartTime = value; }
        }

        public DateTime DailyEndTime
        {
            get { return _dailyEndTime; }
            set { _dailyEndTime = value; }
        }
        
		public bool RecursMonday
        {
            get { return _recursMonday; }
            set { _recursMonday = value; }
        }

        public bool RecursTuesday
        {
            get { return _recursTuesday; }
            set { _recursTuesday = value; }
        }

        public bool RecursWednesday
        {
            get { return _recursWednesday; }
            set { _recursWednesday = value; }
        }

        public bool RecursThursday
        {
            get { return _recursThursday; }
            set { _recursThursday = value; }
        }

        public bool RecursFriday
        {
            get { return _recursFriday; }
            set { _recursFriday = value; }
        }
        
		public bool RecursSaturday
        {
            get { return _recursSaturday; }
            set { _recursSaturday = value; }
        }
        
		public bool RecursSunday
        {
            get { return _recursSunday; }
            set { _recursSunday = value; }
        }
        
		public OccurrenceType Occurs
        {
            get { return _occurs; }
            set { _occurs = value; }
        }

        public Month Month
        {
            get { return _month; }
            set { _month = value; }
        }
        
		/// <summary>
		/// Derived on each read. For example, Frequency = Weekly makes IsWeekly true and IsDaily,
		/// IsMonthly and IsYearly false; none of them is stored or copied.
		/// </summary>
		public bool IsWeekly
        {
            get { return Frequency == FrequencyType.Weekly; }
        }

        public bool IsDaily
        {
            get { return Frequency == FrequencyType.Daily; }
        }

        public bool IsMonthly
        {
            get { return Frequency == FrequencyType.Monthly; }
        }

        public bool IsYearly
        {
            get { return Frequency == FrequencyType.Yearly; }
        }

    }
}
