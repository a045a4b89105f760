/*
 * Date part variable storing a Path and a Part string in Properties, with chained setters; an
 * empty instance is named "DatePart".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class DatePartVariable : Variable<DatePartVariable>
{
	[Bindable(true)]
	public string? Path() => Properties.String("Path");

	public DatePartVariable Path(string? path)
	{
		Properties.String("Path", path);
		return this;
	}

	[Bindable(true)]
	public string? Part() => Properties.String("Part");

	public DatePartVariable Part(string? part)
	{
		Properties.String("Part", part);
		return this;
	}

	public DatePartVariable()
		: base(Names.DatePart)
	{
	}

	public DatePartVariable(PropertyCollection properties)
		: base(properties)
	{
	}
	
	/// <summary>
	/// Internal rather than private, so other code in the assembly can read the DatePart name.
	/// </summary>
	new internal static class Names
	{
		public const string DatePart = "DatePart";
	}
}
