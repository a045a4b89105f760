/*
 * Bundles a data source with the query, criteria, columns and labels used to report on it, plus
 * app, entity, keyword, partition, schema and list details. The Loader attribute names
 * DataSourceLoader for this type. The copy constructor builds new data source, column and criteria
 * objects and copies the scalar fields.
 */
using System.Collections.Generic;
using alnevan.galnelio.appList;
using alnevan.galnelio.appresource;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.loader;
using alnevan.galnelio.data.loader;

namespace alnevan.galnelio.data
{
	[Loader(typeof(DataSourceLoader))]
	public class ReportableDataSource : AppResourceBase
	{
		#region Members
		private DataSource _dataSource;
		private Query _query;
		private DataSourceCriteria _criteria;
		private List<ReportableColumn> _columns;
		private string _dataViewDefinition;
		private string _reportLabel;
		private string _reportTitle;
		private string _appName;
		private string _mainEntiyDef;
		private string _keyword;
		private long _partition;
		private string _dataSourceSchema;
		private string _listName;
		private AppListType _listType;
		#endregion

		#region Public members

		public DataSource DataSource
		{
			get { return _dataSource; }
			set	{ _dataSource = value; }
		}

		public Query Query
		{
			get { return _query; }
			set	{ _query = value; }
		}

		public DataSourceCriteria Criteria
		{
			get { return _criteria; }
			set	{ _criteria = value; }
		}

		public List<ReportableColumn> Columns
		{
			get { return _columns; }
			set	{ _columns = value; }
		}

		public string DataViewDefinition
		{
			get { return _dataViewDefinition; }
			set	{ _dataViewDefinition = value; }
		}

		public string ReportLabel
		{
			get { return _reportLabel; }
			set	{ _reportLabel = value; }
		}

		public string ReportTitle
		{
			get { return _reportTitle; }
			set	{ _reportTitle = value; }
		}


		public string AppName
		{
			get { return _appName; }
			set	{ _appName = value; }
		}

		public string MainEntiyDef
		{
			get { return _mainEntiyDef; }
			set	{ _mainEntiyDef = value; }
		}

		public string Keyword
		{
			get { return _keyword; }
			set	{ _keyword = value; }
		}

		public long Partition
		{
			get { return _partition; }
			set	{ _partition = value; }
		}

		public string DataSourceSchema
		{
			get { return _dataSourceSchema; }
			set	{ _dataSourceSchema = value; }
		}

		public string ListName
		{
			get { return _listName; }
			set	{ _listName = value; }
		}

		public AppListType ListType
		{
			get { return _listType; }
			set	{ _listType = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Columns starts as an empty list; DataSource, Query and Criteria start null.
		/// </summary>
		public ReportableDataSource()
		{
			Columns = new List<ReportableColumn>();
		}

		/// <summary>
		/// The source's Columns and Criteria must not be null, since both are read without checks.
		/// Query, AppName and MainEntiyDef are not copied and stay null.
		/// </summary>
		public ReportableDataSource(ReportableDataSource dataSource)
		{
			DataSource = new DataSource(dataSource.DataSource);
			Columns = new List<ReportableColumn>();
			foreach(ReportableColumn column in dataSource.Columns)
			{
				// Each column goes through ReportableColumn's copy constructor, which does not
				// carry DataType or EntityName.
				Columns.Add(new ReportableColumn(column));
			}
			Criteria = new DataSourceCriteria(dataSource.Criteria);
            ReportTitle = dataSource.ReportTitle;
            ReportLabel = dataSource.ReportLabel;
			Keyword = dataSource.Keyword;
            Partition = dataSource.Partition;
			DataSourceSchema = dataSource.DataSourceSchema;
            DataViewDefinition = dataSource.DataViewDefinition;
            ListName = dataSource.ListName;
            ListType = dataSource.ListType;
        }
		#endregion
	}
}
