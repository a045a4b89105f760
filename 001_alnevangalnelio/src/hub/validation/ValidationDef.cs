/*
 * Declares three validation modes and a bindable settings object that keeps a mode and an exclude
 * string in its property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
	public enum ValidationMode
	{
		Visual,
		VisualWarning,
		LogicalWarning,
	}

	[Bindable(true)]
	public class ValidationDef : Propertied
	{
		[Bindable(true)]
		public ValidationMode Mode()
		{
			// An unset mode reads as Visual, the first enum member.
			return Properties.EnumOrDefault<ValidationMode>(Names.Mode, ValidationMode.Visual);
		}

		public ValidationDef Mode(ValidationMode mode)
		{
			Properties.Enum<ValidationMode>(Names.Mode, mode);
			return this;
		}

		[Bindable(true)]
		public string? Exclude()
		{
			return Properties.String(Names.Exclude);
		}

		/// <summary>
		/// The given entity path is stored under the "Exclude" key and read back by Exclude().
		/// </summary>
		public ValidationDef Exclude(string? entityPath)
		{
			Properties.String(Names.Exclude, entityPath);
			return this;
		}

		public ValidationDef(string name) : base(name)
		{
		}

		public ValidationDef(PropertyCollection properties) : base(properties)
		{
		}

		private static class Names
		{
			public const string Mode = "Mode";
			public const string Exclude = "Exclude";
		}
	}
}
