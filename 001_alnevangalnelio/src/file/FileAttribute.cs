namespace alnevan.galnelio.file
{
	/// <summary>
	/// Contains the keys to file properties.
	/// </summary>
	public static class FileAttribute
	{
		/// <summary>
		/// Get an array of all FileAttributes.
		/// </summary>
		public static string[] All { get { return _all; } }

		/// <summary>
		/// Unique identifier for a file.
		/// </summary>
		public const string Guid = "Guid";

		/// <summary>
		/// Version number that this file is a member of.
		/// </summary>
		public const string Version = "Version";

		/// <summary>
		/// Unique identifier for a particular version of a file (unused).
		/// </summary>
		public const string FileId = "FileId";

		/// <summary>
		/// Name of the file.
		/// </summary>
		public const string FileName = "FileName";

		/// <summary>
		/// The size in bytes of the file.
		/// </summary>
		public const string SizeInBytes = "SizeInBytes";

		/// <summary>
		/// The extension of the file.
		/// </summary>
		public const string Extension = "Extension";

		/// <summary>
		/// The DomainUser ID of the user that created this file.
		/// 
		/// <para>** this is set but ignored by the server, the server will always set the user (with alnevan credentials) as the creator **</para>
		/// </summary>
		public const string CreatedDomainUserId = "CreatedDomainUserId";

		/// <summary>
		/// The time the file was created.
		/// </summary>
		public const string CreatedDateTime = "CreatedDateTime";

		/// <summary>
		/// Whether or not markup is allowed on this file. By default this is true.
		/// </summary>
		public const string IsMarkupEnabled = "IsMarkupEnabled";

		/// <summary>
		/// If true, this file can contain markup.
		/// </summary>
		public const string IsDocument = "IsDocument";

		/// <summary>
		/// The preview status ID of. Currently can be 0,1, and 2.
		/// 
		/// <para>0 = Passed, 1 = Pending, 2 = Failed</para>
		/// </summary>
		public const string PreviewStatusId = "PreviewStatusId";

		/// <summary>
		/// Count of pages if a document.
		/// </summary>
		public const string PageCount = "PageCount";

		/// <summary>
		/// DomainUser ID of the person that originally created this file.
		/// 
		/// <para>** this is set but ignored by the server, the server will always set the user (with alnevan credentials) as the creator **</para>
		/// </summary>
		public const string CreatedDefaultDomainId = "CreatedDefaultDomainId";

		/// <summary>
		/// Display Name of the person that created this file.
		/// </summary>
		public const string CreatedByDisplayName = "CreatedByDisplayName";

		/// <summary>
		/// Person ID of the person that created this file.
		/// </summary>
		public const string CreatedByPersonId = "CreatedByPersonId";

		/// <summary>
		/// The name of the resource that displays the file.
		/// </summary>
		public const string ViewName = "ViewName";

		/// <summary>
		/// The name of the report that created the file.
		/// </summary>
		public const string ReportName = "ReportName";

		/// <summary>
		/// Boolean value indicating whether this file holds at least one markup.
		/// </summary>
		public const string HasMarkups = "HasMarkups";

		/// <summary>
		/// [Markup]
		/// </summary>
		public const string Markups = "Markups";

		/// <summary>
		/// Key of the markup.
		/// </summary>
		public const string Key = "Key";

		/// <summary>
		/// UUID of the file that this markup belongs to.
		/// </summary>
		public const string FileGuid = "FileGuid";

		/// <summary>
		/// We save the exact version so AccessRevision can detect version update.
		/// </summary>
		public const string FileVersionId = "FileVersionId";

		/// <summary>
		/// The elements of a markup.
		/// </summary>
		public const string GetMarkupResult = "GetMarkupResult";

		/// <summary>
		/// The Markup.
		/// </summary>
		public const string Markup = "Markup";

		/// <summary>
		/// The markup data.
		/// </summary>
		public const string Data = "Data";

		/// <summary>
		/// Container for Markup.MarkupItem.
		/// </summary>
		public const string Items = "MarkupItems";

		/// <summary>
		/// A single markup item.
		/// </summary>
		public const string Item = "MarkupItem";

		/// <summary>
		/// The author name of the markup.
		/// </summary>
		public const string AuthorName = "AuthorName";

		/// <summary>
		/// The author contact entity of the markup.
		/// </summary>
		public const string AuthorContactEntity = "AuthorContact";

		/// <summary>
		/// The contents of the markup.
		/// </summary>
		public const string Contents = "Contents";

		/// <summary>
		/// The page number of the markup.
		/// </summary>
		public const string Page = "Page";

		/// <summary>
		/// The id of the markup.
		/// </summary>
		public const string ItemId = "ItemId";

		/// <summary>
		/// The date and time the markup was created.
		/// </summary>
		public const string Created = "Created";

		/// <summary>
		/// [Comment]
		/// </summary>
		public const string Comments = "Comments";

		/// <summary>
		/// [File] An external markup file to be accessed separately from the text based markup xml.
		/// </summary>
		public const string MarkupFile = "MarkupFile";

		/// <summary>
		/// User ID of the contributor.
		/// </summary>
		public const string Contributor = "Contributor";

		/// <summary>
		/// Date and time of the contribution.
		/// </summary>
		public const string ContributionDateTime = "ContributionDateTime";

		/// <summary>
		/// PlanGrid ETag.
		/// </summary>
		public const string PlanGridETag = "PlanGridETag";

		/// <summary>
		/// FieldWire ETag.
		/// </summary>
		public const string FieldWireETag = "FieldWireETag";
		#region Members

		/// <summary>
		/// Built once by the static constructor, which runs before All is first read, so All never
		/// returns null.
		/// </summary>
		private static string[] _all;

		/// <summary>
		/// Const values are copied into calling assemblies at compile time, so a changed key string
		/// takes effect elsewhere only after those assemblies are recompiled.
		/// </summary>
		static FileAttribute()
		{
			// Every constant of the class appears here once, 39 in all. A new constant must be
			// added here too, or All leaves it out. The order is not the declaration order. The
			// entries are the string values, so All holds "MarkupItems" and "AuthorContact", not
			// "Items" and "AuthorContactEntity".
			_all = new string[]
			{
				Guid,
				Version,
				FileId,
				FileName,
				SizeInBytes,
				Extension,
				CreatedDomainUserId,
				CreatedDateTime,
				IsMarkupEnabled,
				IsDocument,
				PreviewStatusId,
				PageCount,
				CreatedDefaultDomainId,
				CreatedByDisplayName,
				CreatedByPersonId,
				ViewName,
				ReportName,
				HasMarkups,
				Markups,
				Comments,
				MarkupFile,
				Contributor,
				ContributionDateTime,
				PlanGridETag,
				FieldWireETag,
				Key,
				FileGuid,
				FileVersionId,
				GetMarkupResult,
				Markup,
				Data,
				Items,
				Item,
				AuthorName,
				AuthorContactEntity,
				Contents,
				Page,
				ItemId,
				Created
			};
		}

		#endregion
	}
}
