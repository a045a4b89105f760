/*
 * File lock action that stores a single FileLockAction value under the Action key and returns
 * itself from the setter for chaining.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileLockItemAction : ItemAction
	{
		#region Action

		[Bindable(true)]
		public FileLockAction Action()
		{
			// Enum is called here without a default, unlike the EnumOrDefault calls elsewhere, so
			// what a missing Action entry yields is left to the property collection.
			return Properties.Enum<FileLockAction>(Names.Action);
		}

		public FileLockItemAction Action(FileLockAction action)
		{
			Properties.Enum(Names.Action, action);

			return this;
		}
		#endregion
		#region constructors

		public FileLockItemAction() : base(Names.FileLock)
		{
		}

		public FileLockItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string FileLock = "FileLock";

			public const string Action = "Action";
		}
		#endregion
	}
}
