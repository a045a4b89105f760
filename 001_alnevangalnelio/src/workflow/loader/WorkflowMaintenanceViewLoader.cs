using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
	/// <summary>
	/// Generated code for WorkflowMaintenanceView class.
	/// </summary>
	public class WorkflowMaintenanceViewLoader : LoaderBase<WorkflowMaintenanceView>
	{
		// # # -=UDTHE=- Start Constructor.
		public WorkflowMaintenanceViewLoader() : base(WorkflowMaintenanceView.Xml.MaintenanceView, WorkflowMaintenanceView.Xml.MaintenanceViews) { }

		/// <summary>
		/// This nested Xml class holds the same element names as the ones read and written through
		/// WorkflowMaintenanceView.Xml.
		/// </summary>
		public static class Xml
		{
			public const string MaintenanceView = "MaintenanceView";
			public const string MaintenanceViews = "MaintenanceViews";
			public const string EntityDefName = "EntityDefName";
			public const string ViewName = "ViewName";
		}
		// # # -=UDTHE=- End Constructor.

		/// <summary>
		/// Fills in the fields of maintenanceView with maintenanceViewXml
		/// </summary>
		/// <param name="maintenanceViewXml"></param>
		/// <param name="maintenanceView"></param>
		protected override void createFromXml(XElement maintenanceViewXml, WorkflowMaintenanceView maintenanceView)
		{
			// Both fields are read as strings and come back as GetString yields them when the
			// element is missing.
			maintenanceView.EntityDefName = maintenanceViewXml.GetString(WorkflowMaintenanceView.Xml.EntityDefName);
			maintenanceView.ViewName = maintenanceViewXml.GetString(WorkflowMaintenanceView.Xml.ViewName);
		}

		/// <summary>
		/// Fills in maintenanceViewXml with values from its corresponding WorkflowMaintenanceView instance.
		/// </summary> 
		/// <param name="maintenanceView"></param>
		/// <param name="maintenanceViewXml"></param>
		protected override void createXml(WorkflowMaintenanceView maintenanceView, XElement maintenanceViewXml)
		{
			// Both fields are always written, even when empty.
			maintenanceViewXml.SetValue(WorkflowMaintenanceView.Xml.EntityDefName, maintenanceView.EntityDefName);
			maintenanceViewXml.SetValue(WorkflowMaintenanceView.Xml.ViewName, maintenanceView.ViewName);
		}
	}
}
