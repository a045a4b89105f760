/*
 * Add math variable: a MathVariable named "Add" when built empty, or wrapping existing properties
 * when loaded.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class AddVariable : MathVariable
{
	public AddVariable()
		: base(Names.Add)
	{
	}

	public AddVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	private static class Names
	{
		public const string Add = "Add";
	}
}
