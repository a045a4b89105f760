/*
 * Keeps a date offset as named entries in the inherited property collection: a mode, integer
 * amounts in days, weeks, months and years, and a path string for each unit. Every getter reads
 * its entry by a constant key. Every setter writes that entry and returns the same instance, so
 * calls chain, as in new DateOffset().Weeks(-2). LegacyExtensions.ToCondition builds one of these
 * for a current-date offset and sets just one unit from the parsed value.
 */
using alnevan.galnelio.property;
using System.Runtime.CompilerServices;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class DateOffset : Propertied
	{
		/// <summary>
		/// These are the property keys; a getter and its setter must use the same constant, or a
		/// value that is written is never read back.
		/// </summary>
		private static class Names
		{
			public const string DateOffset = "DateOffset";
			public const string Mode = "Mode";
			public const string Days = "Days";
			public const string Weeks = "Weeks";
			public const string Months = "Months";
			public const string Years = "Years";
			public const string DaysPath = "DaysPath";
			public const string WeeksPath = "WeeksPath";
			public const string MonthsPath = "MonthsPath";
			public const string YearsPath = "YearsPath";
		}

		[Bindable(true)]
		public DateOffsetMode Mode()
		{
			// An unset mode reads as Add.
			return Properties.EnumOrDefault<DateOffsetMode>(Names.Mode, DateOffsetMode.Add);
		}

		public DateOffset Mode(DateOffsetMode mode)
		{
			Properties.Enum<DateOffsetMode>(Names.Mode, mode);
			return this;
		}

		[Bindable(true)]
		public int? Days()
		{
			// The amount is nullable; ToCondition sets one unit per offset, so the other three are
			// left unset there.
			return Properties.IntOrDefault(Names.Days);
		}

		public DateOffset Days(int? days)
		{
			Properties.Int(Names.Days, days);
			return this;
		}

		[Bindable(true)]
		public int? Weeks()
		{
			return Properties.IntOrDefault(Names.Weeks);
		}

		public DateOffset Weeks(int? weeks)
		{
			Properties.Int(Names.Weeks, weeks);
			return this;
		}


		[Bindable(true)]
		public int? Months()
		{
			return Properties.IntOrDefault(Names.Months);
		}

		public DateOffset Months(int? months)
		{
			Properties.Int(Names.Months, months);
			return this;
		}


		[Bindable(true)]
		public int? Years()
		{
			return Properties.IntOrDefault(Names.Years);
		}

		public DateOffset Years(int? years)
		{
			Properties.Int(Names.Years, years);
			return this;
		}


		[Bindable(true)]
		[PathEditor]
		public string DaysPath()
		{
			return Properties.String(Names.DaysPath);
		}

		public DateOffset DaysPath(string daysPath)
		{
			Properties.String(Names.DaysPath, daysPath);
			return this;
		}


		[Bindable(true)]
		[PathEditor]
		public string WeeksPath()
		{
			return Properties.String(Names.WeeksPath);
		}

		public DateOffset WeeksPath(string weeksPath)
		{
			Properties.String(Names.WeeksPath, weeksPath);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string MonthsPath()
		{
			return Properties.String(Names.MonthsPath);
		}

		public DateOffset MonthsPath(string monthsPath)
		{
			Properties.String(Names.MonthsPath, monthsPath);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string YearsPath()
		{
			return Properties.String(Names.YearsPath);
		}

		public DateOffset YearsPath(string yearsPath)
		{
			Properties.String(Names.YearsPath, yearsPath);
			return this;
		}


		/// <summary>
		/// Starts a new offset and passes the DateOffset type name to the base.
		/// </summary>
		public DateOffset()
			: base(Names.DateOffset)
		{
		}

		/// <summary>
		/// Wraps an existing property collection, so the getters return whatever values are already
		/// in it.
		/// </summary>
		public DateOffset(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
