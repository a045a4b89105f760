/*
 * An ordered collection of ReferencesDownloadItem entries, named Items by default, that uses
 * ReferencesDownloadItem.Create to wrap each stored node. ReferencesDownloadItemAction builds it
 * over its own Items node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class ReferencesDownloadItemCollection : PropertiedCollection<ReferencesDownloadItem>
	{
		public new static class Names
		{
			public const string Items = "Items";
		}

		public ReferencesDownloadItemCollection() : base("Items", ReferencesDownloadItem.Create)
		{
		}

		public ReferencesDownloadItemCollection(PropertyCollection properties) : base(properties, ReferencesDownloadItem.Create)
		{
		}
	}
}
