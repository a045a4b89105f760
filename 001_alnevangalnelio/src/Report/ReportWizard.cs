/*
 * Plain settings holder for a report wizard: page layout (margins, orientation, paper size),
 * title, name and the lists of sorts, filters, columns, calculations and groups. The parameterless
 * constructor prepares an empty definition. The copy constructor builds new lists for sorts,
 * filters, columns and calculations, but hands the same Groups list to the copy.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
	public class ReportWizard
	{
		private string _applicationName;
		
		private List<ReportWizardCalculation> _calculations;
		
		private List<ReportWizardColumn> _columns;
		
		private List<Conditional> _filters;
		
		private List<ReportWizardGroup> _groups;
		
		private double _marginBottom;
		
		private double _marginLeft;
		
		private double _marginRight;
		
		private double _marginTop;
		
		private string _name;
		
		private OrientationEnum _orientation;
		
		private PageSizeEnum _paperSize;
		
		private string _reportTitle;
		
		private List<Sort> _sorts;
		public string ApplicationName {
			get => _applicationName;
			set => _applicationName = value;
		}
		
		public List<ReportWizardCalculation> Calculations {
			get => _calculations;
			set => _calculations = value;
		}
		
		public List<ReportWizardColumn> Columns {
			get => _columns;
			set => _columns = value;
		}
		
		public List<Conditional> Filters {
			get => _filters;
			set => _filters = value;
		}
		
		public List<ReportWizardGroup> Groups {
			get => _groups;
			set => _groups = value;
		}
		
		public double MarginBottom {
			get => _marginBottom;
			set => _marginBottom = value;
		}
		
		public double MarginLeft {
			get => _marginLeft;
			set => _marginLeft = value;
		}
		
		public double MarginRight {
			get => _marginRight;
			set => _marginRight = value;
		}
		
		public double MarginTop {
			get => _marginTop;
			set => _marginTop = value;
		}
		
		public string Name {
			get => _name;
			set => _name = value;
		}
		
		public OrientationEnum Orientation
		{
			get => _orientation;
			set => _orientation = value;
		}
		
		public PageSizeEnum PaperSize {
			get => _paperSize;
			set => _paperSize = value;
		}
		
		public string ReportTitle {
			get => _reportTitle;
			set => _reportTitle = value;
		}
		
		public List<Sort> Sorts {
			get => _sorts;
			set => _sorts = value;
		}
		
		/// <summary>
		/// Groups is never assigned here and stays null; margins start at 0 and the enums at their
		/// default values. Name gets a fresh GUID string, for example 36 characters in the default
		/// hyphenated format, so two new wizards never share a name.
		/// </summary>
		public ReportWizard()
		{
			ApplicationName = string.Empty;
			ReportTitle = string.Empty;
			Name = global::System.Guid.NewGuid().ToString();
			Sorts = new List<Sort>();
			Filters = new List<Conditional>();
			Columns = new List<ReportWizardColumn>();
			Calculations = new List<ReportWizardCalculation>();
		}
		
		/// <summary>
		/// The source's Sorts, Filters, Columns and Calculations must be non-null, or the foreach
		/// loops throw NullReferenceException. Groups is copied by reference, so adding or removing
		/// a group through either wizard changes both. Name is copied as well, so the copy carries
		/// the same name as the source.
		/// </summary>
		public ReportWizard(ReportWizard reportWizard)
		{
			ApplicationName = reportWizard.ApplicationName;
			Groups = reportWizard.Groups;
			MarginBottom = reportWizard.MarginBottom;
			MarginLeft = reportWizard.MarginLeft;
			MarginRight = reportWizard.MarginRight;
			MarginTop = reportWizard.MarginTop;
			Name = reportWizard.Name;
			Orientation = reportWizard.Orientation;
			PaperSize = reportWizard.PaperSize;
			ReportTitle = reportWizard.ReportTitle;

			// Each list is new and every item is rebuilt through its type's copy constructor, so
			// reordering or removing items in the copy leaves the source's lists intact.
			Sorts = new List<Sort>();
			foreach (Sort sort in reportWizard.Sorts)
			{
				Sorts.Add(new Sort(sort));
			}
			
			Filters = new List<Conditional>();
			foreach (Conditional filter in reportWizard.Filters)
			{
				Filters.Add(new Conditional(filter));
			}

			Columns = new List<ReportWizardColumn>();
			foreach (ReportWizardColumn column in reportWizard.Columns)
			{
				Columns.Add(new ReportWizardColumn(column));
			}
			
			Calculations = new List<ReportWizardCalculation>();
			foreach (ReportWizardCalculation calculation in reportWizard.Calculations)
			{
				Calculations.Add(new ReportWizardCalculation(calculation));
			}
		}
	}
}
