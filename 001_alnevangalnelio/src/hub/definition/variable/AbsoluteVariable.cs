/*
 * Absolute math variable: a MathVariable named "Absolute" when created empty, or wrapping an
 * existing property collection when it is loaded.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class AbsoluteVariable : MathVariable
{
	/// <summary>
	/// Hides the base To behind a new member marked not bindable, while still returning the base
	/// result.
	/// </summary>
	[Bindable(false)]
	public new string? To() => base.To();

	public AbsoluteVariable()
		: base(Names.Absolute)
	{
	}

	public AbsoluteVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	private static class Names
	{
		public const string Absolute = "Absolute";
	}
}
