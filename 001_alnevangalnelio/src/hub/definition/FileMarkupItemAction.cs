/*
 * Markup action with no settings of its own. A new one passes the FileMarkup name to ItemAction,
 * and the other constructor wraps an existing property collection.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileMarkupItemAction : ItemAction
	{
		#region constructors

		public FileMarkupItemAction() : base(Names.FileMarkup)
		{
		}

		public FileMarkupItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string FileMarkup = "FileMarkup";
		}
		#endregion
	}
}
