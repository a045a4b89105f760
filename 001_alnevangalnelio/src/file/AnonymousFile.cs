using System;
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Represents a group or bundle of files and folder objects.
	/// </summary>
	public class AnonymousFile
	{
		/// <summary>
		/// Identifies the link.
		/// </summary>
		public long LinkId
		{
			get;
			set;
		}
		/// <summary>
		/// Short name of the file.
		/// </summary>
		public string ShortLabel
		{
			get;
			set;
		}
		/// <summary>
		/// Date and time at which the file was last modified.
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
			get;
			set;
		}
		/// <summary>
		/// Size of the file.
		/// </summary>
		public string FileSize
		{
			// The size is held as text, not as a byte count.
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
		/// The domain in which the file resides.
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
			// Set on its own; it is not computed from Expiration.
			get;
			set;
		}
		/// <summary>
		/// A list of files and folder objects.
		/// </summary>
		public List<AnonymousFile> Items
		{
			// Nested entries use this same type, so a tree of any depth can be held; the list is
			// null until assigned.
			get;
			set;
		}
	}
}
