/*
 * Stores a saved report as a property collection: each pair of accessors reads or writes one named
 * property, and every setter returns the instance for chaining. Type and Status read through
 * EnumOrDefault, which gives JSON and PreviewStatus.Unavailable as their fallback values. The
 * constructors either start a new collection under "SavedReport" or under a given name, or wrap an
 * existing PropertyCollection.
 */
using System;
using System.Runtime.CompilerServices;
using alnevan.galnelio;
using alnevan.galnelio.file;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report
{
	public class SavedReport : Propertied
	{
		/// <summary>
		/// The new modifier hides a Names member inherited from Propertied. The accessors below use
		/// string literals rather than these constants, so a changed constant does not change the
		/// stored key.
		/// </summary>
		public new static class Names
		{
			public const string SavedReport = "SavedReport";
			public const string Id = "Id";
			public const string PartitionId = "PartitionId";
			public const string Name = "Name";
			public const string AppId = "AppId";
			public const string ReportName = "ReportName";
			public const string Type = "Type";
			public const string CreatedDateTime = "CreatedDateTime";
			public const string CreatedDomainUserId = "CreatedDomainUserId";
			public const string Content = "Content";
			public const string Guid = "Guid";
			public const string Status = "Status";
		}
		
		public long Id()
		{
			return Properties.Long("Id");
		}
		
		public SavedReport Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}
		
		public long PartitionId()
		{
			return Properties.Long("PartitionId");
		}
		
		public SavedReport PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}
		
		public string Name()
		{
			return Properties.String("Name");
		}
		
		/// <summary>
		/// The new modifier hides an inherited member with this signature, so a call made through a
		/// Propertied reference does not reach this setter.
		/// </summary>
		public new SavedReport Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}
		
		public int AppId()
		{
			return Properties.Int("AppId");
		}
		
		public SavedReport AppId(int appId)
		{
			Properties.Int("AppId", appId);
			return this;
		}
		
		public string ReportName()
		{
			return Properties.String("ReportName");
		}
		
		public SavedReport ReportName(string name)
		{
			Properties.String("ReportName", name);
			return this;
		}
		
		public SavedReportType Type()
		{
			// A record with no stored Type reads as JSON.
			return Properties.EnumOrDefault("Type", alnevan.galnelio.report.SavedReportType.JSON);
		}
		
		public SavedReport Type(SavedReportType type)
		{
			Properties.Enum("Type", type);
			return this;
		}
		
		public DateTime CreatedDateTime()
		{
			return Properties.DateTime("CreatedDateTime");
		}
		
		public SavedReport CreatedDateTime(DateTime createdDateTime)
		{
			Properties.DateTime("CreatedDateTime", createdDateTime);
			return this;
		}
		
		public long CreatedDomainUserId()
		{
			return Properties.Long("CreatedDomainUserId");
		}
		
		public SavedReport CreatedDomainUserId(long domainUserId)
		{
			Properties.Long("CreatedDomainUserId", domainUserId);
			return this;
		}
		
		public string Content()
		{
			return Properties.String("Content");
		}
		
		public SavedReport Content(string content)
		{
			Properties.String("Content", content);
			return this;
		}
		
		public Guid Guid()
		{
			return Properties.Guid("Guid");
		}
		
		public SavedReport Guid(Guid guid)
		{
			Properties.Guid("Guid", guid);
			return this;
		}
		
		public PreviewStatus Status()
		{
			// A record with no stored Status reads as Unavailable.
			return Properties.EnumOrDefault("Status", alnevan.galnelio.file.PreviewStatus.Unavailable);
		}
		
		public SavedReport Status(PreviewStatus status)
		{
			Properties.Enum("Status", status);
			return this;
		}
		
		/// <summary>
		/// Passes the given string to the same base constructor that the parameterless overload
		/// calls with "SavedReport".
		/// </summary>
		public SavedReport(string name)
			: base(name)
		{
		}
		
		public SavedReport()
			: base("SavedReport")
		{
		}
		
		/// <summary>
		/// Wraps properties that already exist, so every getter reads the values stored in them.
		/// </summary>
		public SavedReport(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
