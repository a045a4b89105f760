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
		public WorkflowMaintenanceViewLoader() : base(Xml.MaintenanceView, Xml.MaintenanceViews) { }

		/// <summary>
		/// The element names read and written by this loader.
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
			maintenanceView.EntityDefName = maintenanceViewXml.GetString(Xml.EntityDefName);
			maintenanceView.ViewName = maintenanceViewXml.GetString(Xml.ViewName);
		}

		/// <summary>
		/// Fills in maintenanceViewXml with values from its corresponding WorkflowMaintenanceView instance.
		/// </summary> 
		/// <param name="maintenanceView"></param>
		/// <param name="maintenanceViewXml"></param>
		protected override void createXml(WorkflowMaintenanceView maintenanceView, XElement maintenanceViewXml)
		{
			// Both fields are always written, even when empty.
			maintenanceViewXml.SetValue(Xml.EntityDefName, maintenanceView.EntityDefName);
			maintenanceViewXml.SetValue(Xml.ViewName, maintenanceView.ViewName);
		}
	}
}
