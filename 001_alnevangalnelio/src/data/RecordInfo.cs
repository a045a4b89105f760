/*
 * Holds the creation and last-modification times and user names for a record, with no checks on
 * their order or content.
 */
using System;

namespace alnevan.galnelio.data
{
	public class RecordInfo
	{
		#region Members
		private DateTime _createdDateTime;
		private string _createdUserName;
		private DateTime _lastModifiedDateTime;
		private string _lastModifiedUserName;
		#endregion

		#region Constructors
		/// <summary>
		/// This is the only constructor, so every instance needs all four values up front. The
		/// setters can still change them afterwards.
		/// </summary>
		public RecordInfo(
			DateTime createdDateTime,
			string createdUserName,
			DateTime lastModifiedDateTime,
			string lastModifiedUserName)
		{
			CreatedDateTime = createdDateTime;
			CreatedUserName = createdUserName;
			LastModifiedDateTime = lastModifiedDateTime;
			LastModifiedUserName = lastModifiedUserName;
		}
		#endregion

		#region Public members

		public DateTime CreatedDateTime
		{
			get { return _createdDateTime; }
			set	{ _createdDateTime = value; }
		}

		public string CreatedUserName
		{
			get { return _createdUserName; }
			set	{ _createdUserName = value; }
		}

		public DateTime LastModifiedDateTime
		{
			get { return _lastModifiedDateTime; }
			set	{ _lastModifiedDateTime = value; }
		}

		public string LastModifiedUserName
		{
			get { return _lastModifiedUserName; }
			set	{ _lastModifiedUserName = value; }
		}
		#endregion
	}
}
