using System;
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Represents a folder that contains a group or bundle of files and folder objects.
	/// </summary>
	public class AnonymousFolder
	{
		/// <summary>
		/// Short name of the folder.
		/// </summary>
		public string ShortLabel
		{
			get;
			set;
		}
		/// <summary>
		/// Date and time at which the folder or file was last modified.
		/// </summary>
		public DateTime ModifiedDateTime
		{
			get;
			set;
		}
		/// <summary>
		/// Specifies when the content will expire.
		/// </summary>
		public DateTime Expiration
		{
			// Unset DateTime properties read as DateTime.MinValue, since they are not nullable.
			get;
			set;
		}
		/// <summary>
		/// A list of folders that contain files.
		/// </summary>
		public List<AnonymousFile> Files
		{
			// Holds AnonymousFile entries, which may nest further through their Items; null until
			// assigned.
			get;
			set;
		}
		/// <summary>
		/// Identifies the file entity.
		/// </summary>
		public long LinkEntityId
		{
			get;
			set;
		}
		/// <summary>
		/// The domain in which the folder resides.
		/// </summary>
		public string LinkDomainCode
		{
			get;
			set;
		}
		/// <summary>
		/// A security token that represents the user's access rights to the file.
		/// </summary>
		public string LinkToken
		{
			get;
			set;
		}
		/// <summary>
		/// Flag that determines if content is expired.
		/// </summary>
		public Boolean IsExpired
		{
			get;
			set;
		}
	}
}
