/*
 * Settings for one report wizard column: the source entity and attribute, its data type, label,
 * width, alignments and two flags. The copy constructor copies all nine backing values one by one,
 * which is how ReportWizard duplicates its columns.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
	public class ReportWizardColumn
	{
		private EntityAttributeDataType _dataType;
		
		private string _entityAttributeName;
		
		private string _entityName;
		
		private HorizontalAlignmentEnum _horizontalAlignment;
		
		private string _label;
		
		private VerticalAlignmentEnum _verticalAlignment;
		
		private double _width;

		private bool _useFormat;

		private bool _includeHasEntities;
		public EntityAttributeDataType DataType
		{
			get => _dataType;
			set => _dataType = value;
		}
		
		public string EntityAttributeName {
			get => _entityAttributeName;
			set => _entityAttributeName = value;
		}
		
		public string EntityName
		{
			get => _entityName;
			set => _entityName = value;
		}
		
		public HorizontalAlignmentEnum HorizontalAlignment {
			get => _horizontalAlignment;
			set => _horizontalAlignment = value;
		}
		
		public string Label
		{
			get => _label;
			set => _label = value;
		}
		
		public VerticalAlignmentEnum VerticalAlignment {
			get => _verticalAlignment;
			set => _verticalAlignment = value;
		}
		
		public double Width
		{
			get => _width;
			set => _width = value;
		}

		public bool UseFormat
		{
			get => _useFormat;
			set => _useFormat = value;
		}

		public bool IncludeHasEntities
		{
			get => _includeHasEntities;
			set => _includeHasEntities = value;
		}

		/// <summary>
		/// Leaves every field at its type default: null strings, a width of 0, false for both flags
		/// and the enums at their zero values.
		/// </summary>
		public ReportWizardColumn()
		{
		}

		/// <summary>
		/// Copies field by field; a null argument throws NullReferenceException. A field added to
		/// this class must also be added here, or the copies that ReportWizard makes silently drop
		/// it.
		/// </summary>
		public ReportWizardColumn(ReportWizardColumn reportWizardColumn)
		{
			DataType = reportWizardColumn.DataType;
			EntityAttributeName = reportWizardColumn.EntityAttributeName;
			EntityName = reportWizardColumn.EntityName;
			HorizontalAlignment = reportWizardColumn.HorizontalAlignment;
			Label = reportWizardColumn.Label;
			VerticalAlignment = reportWizardColumn.VerticalAlignment;
			Width = reportWizardColumn.Width;
			UseFormat = reportWizardColumn.UseFormat;
			IncludeHasEntities = reportWizardColumn.IncludeHasEntities;
		}
	}
}
