/*
 * Describes one calculation in a report wizard: the attribute it works on, its scope, its
 * calculation type and the attribute's data type. The copy constructor copies all four values.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
	public class ReportWizardCalculation
	{
		private string _entityAttributeName;
		private CalculationScopeEnum _scope;
		private CalculationTypeEnum _type;

		/// <summary>
		/// Starts at EntityAttributeDataType.Default, while Scope and Type start at their enum
		/// defaults.
		/// </summary>
		public EntityAttributeDataType DataType { get; set; } = EntityAttributeDataType.Default;
		public string EntityAttributeName {
			get => _entityAttributeName;
			set => _entityAttributeName = value;
		}
		public CalculationScopeEnum Scope {
			get => _scope;
			set => _scope = value;
		}
		public CalculationTypeEnum Type {
			get => _type;
			set => _type = value;
		}

		public ReportWizardCalculation()
		{
		}

		/// <summary>
		/// A null argument throws NullReferenceException; any new property must also be copied
		/// here, or ReportWizard copies lose it.
		/// </summary>
		public ReportWizardCalculation(ReportWizardCalculation reportWizardCalculation)
		{
			EntityAttributeName = reportWizardCalculation.EntityAttributeName;
			Scope = reportWizardCalculation.Scope;
			Type = reportWizardCalculation.Type;
			DataType = reportWizardCalculation.DataType;
		}
	}
}
