/*
 * Date difference math variable with start and end strings and a calendar type, all stored in
 * Properties; setters return this for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.kpi.domain.admin.calendar;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class DateDiffVariable : MathVariable<DateDiffVariable>
{
	[Bindable(true)]
	public string? Start() => Properties.String(Names.Start);

	public DateDiffVariable Start(string? start)
	{
		Properties.String(Names.Start, start);
		return this;
	}

	[Bindable(true)]
	public string? End() => Properties.String(Names.End);

	public DateDiffVariable End(string? end)
	{
		Properties.String(Names.End, end);
		return this;
	}

	/// <summary>
	/// Uses the fully qualified enum because the method CalendarType hides the type name inside
	/// this class; an absent value reads as CalendarType.Default.
	/// </summary>
	[Bindable(true)]
	public CalendarType CalendarType() => Properties.EnumOrDefault(Names.CalendarType, global::alnevan.galnelio.kpi.domain.admin.calendar.CalendarType.Default);

	public DateDiffVariable CalendarType(CalendarType calendarType)
	{
		Properties.Enum(Names.CalendarType, calendarType);
		return this;
	}

	public DateDiffVariable()
		: base(Names.DateDiff)
	{
	}

	public DateDiffVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Hides inherited Names, so DateDiff, CalendarType, Start and End resolve to these keys.
	/// </summary>
	private new static class Names
	{
		public const string DateDiff = "DateDiff";
		public const string CalendarType = "CalendarType";
		public const string Start = "Start";
		public const string End = "End";
	}
}
