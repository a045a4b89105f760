/*
 * Action that downloads several files. It holds an ordered list of FilesDownloadItem entries in an
 * Items child collection. The list is created on the first Item call and rebound to existing
 * properties by onPropertiesSet, and until then Items returns the empty ordered instance.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FilesDownloadItemAction : ItemAction
	{
		#region Items

		private FilesDownloadItemCollection _filesDownloadItemCollection;

		[Bindable(true)]
		public IOrdered<FilesDownloadItem> Items()
		{
			return _filesDownloadItemCollection ?? OrderedHelper<FilesDownloadItem>.Empty;
		}

		/// <summary>
		/// Adds one item per call and returns the action, so items can be chained in order.
		/// </summary>
		public FilesDownloadItemAction Item(FilesDownloadItem item)
		{
			if(_filesDownloadItemCollection == null)
			{
				_filesDownloadItemCollection = new FilesDownloadItemCollection(Properties.New(Names.Items));
			}

			_filesDownloadItemCollection.Add(item);

			return this;
		}
		#endregion
		#region constructors

		public FilesDownloadItemAction() : base(Names.FilesDownload)
		{
		}

		public FilesDownloadItemAction(PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region overrides

		protected override void onPropertiesSet()
		{
			// The list is rebound only when an Items child exists; otherwise the current field is
			// kept.
			base.onPropertiesSet();

			PropertyCollection itemsCollection = Properties.Properties(Names.Items);

			if(itemsCollection != null)
			{
				_filesDownloadItemCollection = new FilesDownloadItemCollection(itemsCollection);
			}
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string FilesDownload = "FilesDownload";

			public const string Items = "Items";
		}
		#endregion
	}
}
