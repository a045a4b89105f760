/*
 * An item action named ReferencesDownload that carries an ordered list of ReferencesDownloadItem
 * entries in a nested Items collection, mirrored by a cached field. Item appends an entry and
 * creates the nested node on first use. Items returns the cache, or a shared empty list when there
 * is none. onPropertiesSet restores the cache from a stored Items node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class ReferencesDownloadItemAction : ItemAction
	{
		public static new class Names
		{
			public const string ReferencesDownload = "ReferencesDownload";
			public const string Items = "Items";
		}

		private ReferencesDownloadItemCollection _referencesDownloadItemCollection;

		[Bindable(true)]
		public IOrdered<ReferencesDownloadItem> Items()
		{
			return _referencesDownloadItemCollection ?? OrderedHelper<ReferencesDownloadItem>.Empty;
		}

		public ReferencesDownloadItemAction Item(ReferencesDownloadItem item)
		{
			// The collection is created lazily, so the Items node is made only when the first item
			// is added.
			if (_referencesDownloadItemCollection == null) {
				_referencesDownloadItemCollection = new ReferencesDownloadItemCollection(Properties.New(Names.Items));
			}
			_referencesDownloadItemCollection.Add(item);
			return this;
		}

		public ReferencesDownloadItemAction() : base("ReferencesDownload")
		{
		}

		public ReferencesDownloadItemAction(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection items = Properties.Properties(Names.Items);
			if (items != null) {
				_referencesDownloadItemCollection = new ReferencesDownloadItemCollection(items);
			}
		}
	}
}
