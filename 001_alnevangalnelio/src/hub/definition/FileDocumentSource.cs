/*
 * Document source with no settings of its own. A new one passes the File name to the
 * DocumentSource base, and the other constructor wraps existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class FileDocumentSource : DocumentSource
	{
		#region constructors

		public FileDocumentSource() : base(Names.File)
		{
		}

		public FileDocumentSource(PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string File = "File";
		}
		#endregion
	}
}
