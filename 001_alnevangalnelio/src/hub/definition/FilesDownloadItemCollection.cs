/*
 * Ordered collection of FilesDownloadItem entries that uses FilesDownloadItem.Create to wrap each
 * property collection. The parameterless constructor uses the Items name.
 */
namespace alnevan.galnelio.hub.definition
{
	public class FilesDownloadItemCollection : property.PropertiedCollection<FilesDownloadItem>
	{
		#region constructors

		public FilesDownloadItemCollection() : base(Names.Items, FilesDownloadItem.Create)
		{
		}

		public FilesDownloadItemCollection(property.PropertyCollection properties) : base(properties, FilesDownloadItem.Create)
		{
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string Items = "Items";
		}
		#endregion
	}
}
