/*
 * Builds entity data records for media uploads. CreateImage asks CreateMedia for a generic media
 * record and nests an image record inside it. CreateMedia embeds a file record and, when there is
 * comment text, a comments record. Every nested record is attached with the Added item state and
 * gets the caller's partition id. UpdateImageMetadata copies capture metadata onto the image
 * record and does nothing when either argument is null.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.comment;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using alnevan.galnelio.utility;
using FileHelper = alnevan.galnelio.hub.file.FileHelper;

namespace alnevan.galnelio.media
{
	public static class MediaHelper
	{
		public static EntityData CreateImage(FileItem fileItem, long partitionId, AppGroupInfo appGroupInfo = null,
			AppInfo appInfo = null, EntityData contactEntityData = null, MediaMetadata metadata = null)
		{
			EntityData imageEntityData =
				new EntityData()
					.EntityDef("alnevan_Core.alnevan_MediaImage").PartitionId(partitionId);

			UpdateImageMetadata(imageEntityData, metadata);

			// Type, IncludePrint and Image are chained onto the record CreateMedia returns, so
			// they add to its fields rather than replace them; the image record already carries
			// its metadata at this point.
			EntityData mediaEntityData =
				CreateMedia(fileItem, partitionId, appGroupInfo, appInfo, contactEntityData)
					.String("Type", "Image")
					.Boolean("IncludePrint", true )
					.Add("Image", imageEntityData, EntityAttributeDataItemState.Added);

			return mediaEntityData;
		}

		public static EntityData CreateMedia(FileItem fileItem, long partitionId, AppGroupInfo appGroupInfo = null,
			AppInfo appInfo = null, EntityData contactEntityData = null)
		{
			// Comment
			string mediaCommentText = fileItem.CommentText?.Trim().NullIfEmpty();

			EntityData fileEntityData = FileHelper.CreateFile(fileItem, partitionId, false);

			EntityData mediaEntityData =
				new EntityData()
					.EntityDef("alnevan_Core.alnevan_Media")
					.HubPath(@"alnevan_MediaManager.NoWorkflow\Start")
					.PartitionId(partitionId)
					.DateTime("CreatedDateTime", System.DateTime.UtcNow)
					.String("Caption", mediaCommentText ?? fileItem.FileName)
					.String("Title", fileItem.FileName)
					.Add("File", fileEntityData, EntityAttributeDataItemState.Added);

			if(appInfo != null)
			{
				// The group label is prefixed only when it is non-empty and the group lists more
				// than one app. For example, group "Tools" with two apps and app "Scan" gives
				// "Tools - Scan", while a one-app group gives just "Scan". A null AppInfos makes
				// the comparison false, so the app label is used alone.
				string sourceAppLabel = string.IsNullOrEmpty(appGroupInfo?.Label) || !(appGroupInfo?.AppInfos?.Count > 1) ?
					appInfo.Label : appGroupInfo.Label + " - " + appInfo.Label;
				mediaEntityData
					.String("SourceApp", appInfo.Name)
					.String("SourceAppLabel", sourceAppLabel );
			}

			if(!string.IsNullOrEmpty(mediaCommentText))
			{
				EntityData commentsEntityData = CommentHelper.Create(contactEntityData, mediaCommentText);
				mediaEntityData.Add("Comments", commentsEntityData, EntityAttributeDataItemState.Added);
			}

			return mediaEntityData;
		}

		public static void UpdateImageMetadata(EntityData entityData, MediaMetadata metadata)
		{
			if(metadata != null && entityData != null)
			{
				entityData
					.String("CompassHeading", metadata.GpsDirection()?.ToCompassHeading())
					.DateTime("DateTime", metadata.DateTime())
					.Decimal("GpsAltitude", metadata.GpsAltitude())
					.Decimal("GpsDirection", metadata.GpsDirection())
					.Decimal("GpsLatitude", metadata.GpsLatitude())
					.Decimal("GpsLongitude", metadata.GpsLongitude())
					.String("Photographer", metadata.Artist())
					.Decimal("Rotation", metadata.Orientation());
			}
		}
	}
}
