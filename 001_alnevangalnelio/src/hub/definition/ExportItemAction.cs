/*
 * Export item action that adds two entries to the ItemAction property bag: the ImportDef name
 * string and a PreviewOnly flag. Both setters return the same action for chaining.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class ExportItemAction : ItemAction
	{
		#region ImportDef

		[Bindable(true)]
		public string ImportDef()
		{
			return Properties.String("ImportDef");
		}

		public ExportItemAction ImportDef(string name)
		{
			Properties.String("ImportDef", name);

			return this;
		}
		#endregion

		#region PreviewOnly

		[Bindable(true)]
		public bool PreviewOnly()
		{
			// An absent entry falls back to false, which lets .Value be read directly.
			return Properties.BoolOrDefault("PreviewOnly", false).Value;
		}

		public ExportItemAction PreviewOnly(bool previewOnly)
		{
			Properties.Bool("PreviewOnly", previewOnly);

			return this;
		}
		#endregion


		#region constructors

		public ExportItemAction() : base(Names.Export)
		{
		}

		public ExportItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string Export = "Export";
		}
		#endregion
	}
}
