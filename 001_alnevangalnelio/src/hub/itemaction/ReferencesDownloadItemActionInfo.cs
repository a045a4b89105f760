/*
 * Item action that wraps a ReferencesDownloadItemAction definition. The definition is held in a
 * field and also stored as the "ReferencesDownload" sub-collection, and onPropertiesSet rebuilds
 * the field from that sub-collection.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
   public class ReferencesDownloadItemActionInfo : ItemActionInfo
   {
      public static class Names
      {
         public const string ReferencesDownload = nameof(ReferencesDownload);
      }
      private definition.ReferencesDownloadItemAction _referencesDownloadItem;
      public definition.ReferencesDownloadItemAction ReferencesDownloadItem()
      {
         return _referencesDownloadItem;
      }
      /// <summary>
      /// Writes the sub-collection before the field. Null clears the field.
      /// </summary>
      public ReferencesDownloadItemActionInfo ReferencesDownloadItem(definition.ReferencesDownloadItemAction referencesDownloadItem)
      {
         Properties.Properties(Names.ReferencesDownload, referencesDownloadItem?.Properties);
         _referencesDownloadItem = referencesDownloadItem;
         return this;
      }
      /// <summary>
      /// The collection name and the sub-collection key are the same constant,
      /// "ReferencesDownload".
      /// </summary>
      public ReferencesDownloadItemActionInfo() : base(Names.ReferencesDownload)
      {
      }

      public ReferencesDownloadItemActionInfo(PropertyCollection properties) : base(properties)
      {

      }

      /// <summary>
      /// If the key is absent, the field keeps its current value.
      /// </summary>
      protected override void onPropertiesSet()
      {
         base.onPropertiesSet();
         var referencesDownloadProperties = Properties.Properties(Names.ReferencesDownload);
         if (referencesDownloadProperties != null)
            _referencesDownloadItem = new ReferencesDownloadItemAction(referencesDownloadProperties);
      }

   }
}
