/*
 * Describes a stored folder by id, partition, name and partition path, and builds its display path
 * from the last two.
 */
using System;

namespace alnevan.galnelio.file
{
    public class Folder
	{
		private long _id;
		private long _partitionId;
		private string _name;
		private string _partitionPath;
		private DateTime _createdDateTimeUtc;
		private bool _isProjectFolder;

		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public long PartitionId
		{
			get { return _partitionId; }
			set { _partitionId = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string PartitionPath
		{
			get { return _partitionPath; }
			set { _partitionPath = value; }
		}
		/// <summary>
		/// Full path of the folder including its name.  Does not refer to a location on disk.
		/// </summary>
		public string Path
		{
			get
			{
				// Inserts a backslash only when PartitionPath lacks a trailing one. With Name
				// "Plans", both \Jobs and \Jobs\ give \Jobs\Plans. A null PartitionPath throws.
				if (PartitionPath.EndsWith(@"\"))
				{
					return PartitionPath + Name;
				}
				else
				{
					return PartitionPath + @"\" + Name;
				}
			}
		}

		public DateTime CreatedDateTimeUtc
		{
			get { return _createdDateTimeUtc; }
			set { _createdDateTimeUtc = value; }
		}

		public bool IsProjectFolder
		{
			get { return _isProjectFolder; }
			set { _isProjectFolder = value; }
		}
	}
}
