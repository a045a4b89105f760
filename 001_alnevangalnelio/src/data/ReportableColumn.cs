/*
 * Describes one report column: the data source field, data view column reference, header text,
 * data type, entity name and two flags.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
	public class ReportableColumn : AppResourceBase
	{
		#region Members
		private string _dataSourceField;
		private string _dataViewColumnRef;
		private string _headerLabel;
		private EntityAttributeDataType _dataType;
		private bool _includeHasEntities;
		private bool _useFormat;
		private string _entityName;
		#endregion

		#region Public members

		public string DataSourceField
		{
			get { return _dataSourceField; }
			set	{ _dataSourceField = value; }
		}

		public string DataViewColumnRef
		{
			get { return _dataViewColumnRef; }
			set	{ _dataViewColumnRef = value; }
		}

		public string HeaderLabel
		{
			get { return _headerLabel; }
			set	{ _headerLabel = value; }
		}

		public EntityAttributeDataType DataType
		{
			get { return _dataType; }
			set	{ _dataType = value; }
		}

		public bool IncludeHasEntities
		{
			get { return _includeHasEntities; }
			set	{ _includeHasEntities = value; }
		}

		public bool UseFormat
		{
			get { return _useFormat; }
			set	{ _useFormat = value; }
		}

		public string EntityName
		{
            get { return _entityName; }
			set	{ _entityName = value; }
		}
		#endregion

		#region Constructors
		public ReportableColumn()
		{
		}

		/// <summary>
		/// Copies five members only. DataType keeps its enum default and EntityName stays null on
		/// the copy, whatever the source holds.
		/// </summary>
		public ReportableColumn(ReportableColumn column)
		{
			DataSourceField = column.DataSourceField;
			HeaderLabel = column.HeaderLabel;
			DataViewColumnRef = column.DataViewColumnRef;
			IncludeHasEntities = column.IncludeHasEntities;
			UseFormat = column.UseFormat;
		}
		#endregion
	}
}
