/*
 * Pairs an attribute name with its data type for one report wizard group; it has no copy
 * constructor, and ReportWizard copies share group lists.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
	public class ReportWizardGroup
	{
		private EntityAttributeDataType _dataType;
		private string _entityAttributeName;
		
		public EntityAttributeDataType DataType {
			get => _dataType;
			set => _dataType = value;
		}
		public string EntityAttributeName {
			get => _entityAttributeName;
			set => _entityAttributeName = value;
		}
	}
}
