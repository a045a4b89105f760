/*
 * File view action with a single CanMarkup flag, kept in the ItemAction property collection, whose
 * setter returns the same action for chaining.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileViewItemAction : ItemAction
	{
		#region CanMarkup

		[Bindable(true)]
		public bool CanMarkup()
		{
			// CanMarkup defaults to true, so an action that never sets it still reads as allowing
			// markup.
			return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
		}

		public FileViewItemAction CanMarkup(bool canMarkup)
		{
			Properties.Bool(Names.CanMarkup, canMarkup);

			return this;
		}
		#endregion
		#region constructors

		public FileViewItemAction() : base(Names.FileView)
		{
		}

		public FileViewItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string FileView = "FileView";

			public const string CanMarkup = "CanMarkup";
		}
		#endregion
	}
}
