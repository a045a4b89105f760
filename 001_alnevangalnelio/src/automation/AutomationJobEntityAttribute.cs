/*
 * Attribute name strings for an automation job. They cover enablement, the context user, one flag
 * name per weekday, start and end dates with a NoEndDate flag, a daily time window, frequency
 * fields and the script to run with its parameters. Each value equals its field name.
 */
namespace alnevan.galnelio.automation
{
	public static class AutomationJobEntityAttribute
	{
		public const string IsEnabled = "IsEnabled";
		public const string ContextUser = "ContextUser";
		public const string Description = "Description";
		/// <summary>
		/// The seven Recurs names run from Monday to Sunday, unlike System.DayOfWeek, which starts
		/// at Sunday.
		/// </summary>
		public const string RecursMonday = "RecursMonday";
		public const string RecursTuesday = "RecursTuesday";
		public const string RecursWednesday = "RecursWednesday";
		public const string RecursThursday = "RecursThursday";
		public const string RecursFriday = "RecursFriday";
		public const string RecursSaturday = "RecursSaturday";
		public const string RecursSunday = "RecursSunday";
		public const string NoEndDate = "NoEndDate";
		public const string StartDate = "StartDate";
		public const string EndDate = "EndDate";
		public const string DailyStartTime = "DailyStartTime";
		public const string DailyEndTime = "DailyEndTime";
		public const string Occurs = "Occurs";
		public const string Frequency = "Frequency";
		public const string FrequencyNumber = "FrequencyNumber";
		public const string FrequencyNumbersType = "FrequencyNumbersType";
		public const string Month = "Month";
		public const string NextRunScript = "NextRunScript";
		public const string ScriptName = "ScriptName";
		public const string Parameters = "Parameters";
	}
}
