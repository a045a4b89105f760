using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Defines a file stored in a Alnevan™ domain.
	/// </summary>
	public class File
	{
		/// <summary>
		/// Attributes that describe the file.
		/// </summary>
		public Entity Entity
		{
			// Entity has no backing field and is null until assigned.
			get;
			set;
		}
		/// <summary>
		/// Identifies the partition in which the file is stored.
		/// </summary>
		public long ParititionId
		{
			get { return _parititionId; }
			set { _parititionId = value;}
		}
		/// <summary>
		/// Identifies the file.
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Name of the file as provided at the time the file was last imported.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Fully qualified or complete path information supplied at the time the file was
		/// last imported (not persisted).
		/// </summary>
		public string FullyQualifiedName
		{
			get { return _fullyQualifiedName; }
			set { _fullyQualifiedName = value; }
		}
		/// <summary>
		/// Identifies the item that represents the contents of the file loaded in the file store.
		/// 
		/// <para>Transient value set by GALNELIO after a file is imported and committed to the server.</para>
		/// </summary>
		public FileItem FileItem
		{
			// Null until assigned; nothing in this class sets it.
			get { return _fileItem; }
			set { _fileItem = value; }
		}
		/// <summary>
		/// Date and time at which the file was created (UTC format).
		/// </summary>
		public DateTime CreatedDateTimeUtc
		{
			get { return _createdDateTimeUtc; }
			set { _createdDateTimeUtc = value; }
		}
		/// <summary>
		/// User name of the domain user that holds the direct resource (check-out)
		/// access locks on the file.
		/// </summary>
		public string ResourceAccessUserName
		{
			get { return _resourceAccessUserName; }
			set { _resourceAccessUserName = value; }
		}
		/// <summary>
		/// Date and time at which the direct resource access lock begins (UTC format).
		/// 
		/// <para>The presence of a value indicates that the file is currently checked out by the
		/// resource access user.</para>
		/// </summary>
		public DateTime ResourceAccessStartTime
		{
			// Being a non-nullable DateTime, an unset start time reads as DateTime.MinValue, so
			// "no value" means that default rather than null.
			get { return _resourceAccessStartTime; }
			set { _resourceAccessStartTime = value; }
		}
		/// <summary>
		/// Security token used to enforce single-write semantics   
		///  when updating a file.
		/// 
		/// <para>To update an existing file, the unlock token is required.</para>
		/// </summary>
		public string ResourceLockToken
		{
			get { return _resourceLockToken; }
			set { _resourceLockToken = value; }
		}

		/// <summary>
		/// Backing fields start at their defaults: zero ids, null strings and DateTime.MinValue
		/// dates.
		/// </summary>
		private long _parititionId;
		private long _id;
		private string _name;
		private string _fullyQualifiedName;
		private FileItem _fileItem;
		private DateTime _createdDateTimeUtc;
		private string _resourceAccessUserName;
		private DateTime _resourceAccessStartTime;
		private string _resourceLockToken;
	}
}
