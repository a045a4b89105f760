/*
 * File send action that stores a single FileSendAction value under the Action key and returns
 * itself from the setter for chaining.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileSendItemAction : ItemAction
	{
		#region Action

		[Bindable(true)]
		public FileSendAction Action()
		{
			// Enum is called without a default here, so what a missing Action entry yields is left
			// to the property collection.
			return Properties.Enum<FileSendAction>(Names.Action);
		}

		public FileSendItemAction Action(FileSendAction action)
		{
			Properties.Enum(Names.Action, action);

			return this;
		}
		#endregion
		#region constructors

		public FileSendItemAction() : base(Names.FileSend)
		{
		}

		public FileSendItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string FileSend = "FileSend";

			public const string Action = "Action";
		}
		#endregion
	}
}
