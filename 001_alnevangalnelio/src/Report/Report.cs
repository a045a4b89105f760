/*
 * Holds a report definition as a mutable set of keys, settings, parameters, data sources, sorts
 * and filters, plus a copy constructor that builds one report from another. The copy clones
 * designer data, parameters, wizard, data sources, report file, sorts and filters into new
 * objects. It assigns other members directly, so lists such as ReportImages and AvailabilityGroups
 * end up shared by both instances. A legacy report is first converted by its Report() call and
 * then copied the same way. A few read-only members compute values from stored fields rather than
 * storing their own.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.report.filter;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.report
{
	[Loader(typeof(ReportLoader))]
	[Bindable(true)]
	public class Report : AppResourceBase
	{
		private string _appName;
		private string _dataSourceSchema;
		private string _description;
		private ReportDesignerData _designerData;
		private ReportEditor _editor;
		private EntityKey _key;
		private EntityKey _sourceKey;
		private long _createdById;
		private string _sourceReportName;
		private List<ReportParameter> _parameters;
		private ReportTypeEnum _type;

		private ReportScope _scope;
		private ReportAvailability _availability;
		private ReportWizard _wizard;
		private string _label;
		private Permission _permission;
		private List<DataSource> _dataSources;
		private List<Entity> _availabilityGroups;
		private string _author;
		private string _createdDateTime;
		private string _lastModifiedDateTime;
		private List<ReportImage> _reportImages;
		private ReportSettings _reportSettings;
		private FileItem _reportFile;
		private bool _canUserEdit;
		private bool _canUserDelete;
		/// <summary>
		/// Comma-separated text; HubDefsList splits it into separate entries.
		/// </summary>
		private string _hubDef;
		/// <summary>
		/// Kept apart from Label so the DefaultReportTitle getter can tell an explicit title from
		/// the fallback.
		/// </summary>
		private string _defaultReportTitle;

		/// <summary>
		/// Creates the lists, keys, designer data and settings so a new report starts with them
		/// non-null, and turns both download options on. Wizard, ReportFile, AvailabilityGroups,
		/// Sorts and Filters are left null.
		/// </summary>
		public Report()
		{
			Parameters = new List<ReportParameter>();
			Key = new EntityKey();
			SourceKey = new EntityKey();
			DataSources = new List<DataSource>();
			DesignerData = new ReportDesignerData();
			ReportImages = new List<ReportImage>();
			ReportSettings = new ReportSettings();
			EnableXlsxDownload = true;
			EnableCsvDownload = true;
		}

		/// <summary>
		/// Runs the default constructor first, so any member the source leaves null (Wizard,
		/// ReportFile, Sorts, Filters) keeps that constructor's value in the copy. copyKeys decides
		/// both whether Key is cloned and how the report file is copied.
		/// </summary>
		public Report(Report report, bool copyKeys)
			: this()
		{
			AppName = report.AppName;
			DataSourceName = report.DataSourceName;
			DataSourceSchema = report.DataSourceSchema;
			Description = report.Description;
			DesignerData = new ReportDesignerData(report.DesignerData);
			Editor = report.Editor;
			// With copyKeys false, or a null source key, the copy gets a new empty EntityKey
			// instead of a clone of the source's key.
			Key = copyKeys && report.Key != null ? new EntityKey(report.Key) : new EntityKey();
			// Unlike Key, the source key is assigned directly, not cloned.
			SourceKey = report.SourceKey;
			SourceReportName = report.SourceReportName;
			Name = report.Name;
			EnableXlsxDownload = report.EnableXlsxDownload;
			EnableCsvDownload = report.EnableCsvDownload;
			// Replaced with a new list so the copy never shares the source's list. A null source
			// list gives an empty list, and each parameter is rebuilt through its own copy
			// constructor.
			Parameters = new List<ReportParameter>();
			if (report.Parameters != null)
			{
				foreach (ReportParameter parameter in report.Parameters)
				{
					Parameters.Add(new ReportParameter(parameter));
				}
			}
			if (report.Wizard != null)
			{
				Wizard = new ReportWizard(report.Wizard);
			}
			Type = report.Type;
			AppHostType = report.AppHostType;
			IsProtected = report.IsProtected;
			Label = report.Label;
			Permission = report.Permission;
			DataSources = new List<DataSource>();
			if (report.DataSources != null)
			{
				foreach (DataSource dataSource in report.DataSources)
				{
					DataSources.Add(new DataSource(dataSource));
				}
			}
			Author = report.Author;
			Scope = report.Scope;
			Availability = report.Availability;
			AvailabilityGroups = report.AvailabilityGroups;
			CreatedDateTime = report.CreatedDateTime;
			LastModifiedDateTime = report.LastModifiedDateTime;
			// Both are assigned directly, replacing the fresh objects from the default
			// constructor. A null value in the source therefore makes the copy's value null too.
			ReportImages = report.ReportImages;
			ReportSettings = report.ReportSettings;
			if (report.ReportFile != null)
			{
				ReportFile = new FileItem(report.ReportFile, copyKeys);
			}
			// Reads the backing field, not DefaultReportTitle. A source that only falls back to
			// its Label therefore does not pass that Label on as a fixed title.
			_defaultReportTitle = report._defaultReportTitle;
			DateFormatLong = report.DateFormatLong;
			DateFormatShort = report.DateFormatShort;
			ReportData = report.ReportData;
			TimeFormatLong = report.TimeFormatLong;
			TimeFormatShort = report.TimeFormatShort;
			WorkflowDefName = report.WorkflowDefName;
			HubDef = report.HubDef;
			CreatedById = report.CreatedById;
			// Sorts and filters are rebuilt from a Clone() of the source's Properties. A null
			// collection stays null.
			if (report.Sorts != null)
			{
				Sorts = new PropertiedCollection<ReportSort>(report.Sorts.Properties.Clone());
			}
			if (report.Filters != null)
			{
				Filters = new FilterCollection(report.Filters.Properties.Clone());
			}
			SubscriptionCount = report.SubscriptionCount;
		}

		/// <summary>
		/// Converts the legacy report with Report() before the ordinary copy runs, so copyKeys
		/// behaves exactly as in the copy constructor above.
		/// </summary>
		public Report(LegacyReport report, bool copyKeys)
			: this(report.Report(), copyKeys)
		{
		}

		public string AppName
		{
			get { return _appName; }
			set { _appName = value; }
		}
		public string DataSourceName { get; set; }

		public string DataSourceSchema
		{
			get { return _dataSourceSchema; }
			set { _dataSourceSchema = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public ReportDesignerData DesignerData
		{
			get { return _designerData; }
			set { _designerData = value; }
		}

		public ReportEditor Editor
		{
			get { return _editor; }
			set { _editor = value; }
		}

		public EntityKey Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public EntityKey SourceKey
		{
			get { return _sourceKey; }
			set { _sourceKey = value; }
		}

		public long CreatedById
		{
			get { return _createdById; }
			set { _createdById = value; }
		}

		public string SourceReportName
		{
			get { return _sourceReportName; }
			set { _sourceReportName = value; }
		}

		public List<ReportParameter> Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}

		public ReportTypeEnum Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public ReportScope Scope
		{
			get { return _scope; }
			set { _scope = value; }
		}

		public ReportAvailability Availability
		{
			get { return _availability; }
			set { _availability = value; }
		}

		public ReportWizard Wizard
		{
			get { return _wizard; }
			set { _wizard = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public Permission Permission
		{
			get { return _permission; }
			set { _permission = value; }
		}

		public List<DataSource> DataSources
		{
			get { return _dataSources; }
			set { _dataSources = value; }
		}

		public List<Entity> AvailabilityGroups
		{
			get { return _availabilityGroups; }
			set { _availabilityGroups = value; }
		}

		public string Author
		{
			get { return _author; }
			set { _author = value; }
		}

		public string CreatedDateTime
		{
			get { return _createdDateTime; }
			set { _createdDateTime = value; }
		}

		public string LastModifiedDateTime
		{
			get { return _lastModifiedDateTime; }
			set { _lastModifiedDateTime = value; }
		}

		public List<ReportImage> ReportImages
		{
			get { return _reportImages; }
			set { _reportImages = value; }
		}

		public ReportSettings ReportSettings
		{
			get { return _reportSettings; }
			set { _reportSettings = value; }
		}

		public FileItem ReportFile
		{
			get { return _reportFile; }
			set { _reportFile = value; }
		}

		public bool CanUserEdit
		{
			get { return _canUserEdit; }
			set { _canUserEdit = value; }
		}

		public bool CanUserDelete
		{
			get { return _canUserDelete; }
			set { _canUserDelete = value; }
		}

		public string HubDef
		{
			get { return _hubDef; }
			set { _hubDef = value; }
		}

		/// <summary>
		/// Builds a new list on every read, so adding to it does not change HubDef. Empty entries
		/// are dropped but nothing is trimmed: "a,,b " gives "a" and "b ". A null or empty HubDef
		/// gives an empty list.
		/// </summary>
		public List<string> HubDefsList
		{
			get
			{
				var hubDefs = new List<string>();
				if (!string.IsNullOrEmpty(_hubDef))
				{
					hubDefs = _hubDef.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
				}
				return hubDefs;
			}
		}

		public string DateFormatLong { get; set; }

		public string DateFormatShort { get; set; }

		public string DefaultReportTitle
		{
			// Returns Label when no title has been set or the title is empty.
			get { return !string.IsNullOrEmpty(_defaultReportTitle) ? _defaultReportTitle : Label; }
			set { _defaultReportTitle = value; }
		}

		public string ReportData { get; set; }

		public string TimeFormatLong { get; set; }

		public string TimeFormatShort { get; set; }

		public bool IsAuthor { get; set; }

		public string PartitionName { get; set; }

		public PropertiedCollection<ReportSort> Sorts { get; set; }

		public FilterCollection Filters { get; set; }
		public bool EnableXlsxDownload { get; set; }
		public bool EnableCsvDownload { get; set; }

		public long SubscriptionCount { get; set; }
		/// <summary>
		/// True only when a report file exists and its name ends with ".rpt". A null ReportFile or
		/// FileName yields false through the null checks. The string EndsWith overload used here
		/// compares case-sensitively, so "Sales.RPT" yields false.
		/// </summary>
		public bool IsFileBasedDataSourceReport => !string.IsNullOrEmpty(_reportFile?.FileName) && _reportFile.FileName.EndsWith(".rpt");
	}
}
