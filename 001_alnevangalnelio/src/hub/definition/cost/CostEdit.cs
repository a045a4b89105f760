/*
 * Wraps the Edit node of a cost definition, holding a single Mode value that reads as
 * CostEditMode.Default when none is stored.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.cost
{
	[Bindable(true)]
	public class CostEdit : Propertied
	{
		[Bindable(true)]
		public CostEditMode Mode()
			=> Properties.EnumOrDefault(Names.Mode, CostEditMode.Default);

		public CostEdit Mode(CostEditMode mode)
		{
			Properties.Enum(Names.Mode, mode);
			return this;
		}

		public CostEdit() : base(Names.Edit)
		{
		}

		public CostEdit(PropertyCollection properties)
			: base(properties)
		{
		}

		static class Names
		{
			public const string Edit = "Edit";
			public const string Mode = "Mode";
		}
	}
}
