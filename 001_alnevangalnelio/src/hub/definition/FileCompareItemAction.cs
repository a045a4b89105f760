/*
 * Item action for comparing files that adds no settings of its own. A new one passes the
 * FileCompare name to the ItemAction base, and the other constructor wraps existing properties.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileCompareItemAction : ItemAction
	{
		#region constructors

		public FileCompareItemAction() : base(Names.FileCompare)
		{
		}

		public FileCompareItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string FileCompare = "FileCompare";
		}
		#endregion
	}
}
