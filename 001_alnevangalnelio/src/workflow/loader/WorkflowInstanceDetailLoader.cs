using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.workflow.loader
{
	/// <summary>
	/// Generated code for WorkflowInstanceDetail class.
	/// </summary>
	public class WorkflowInstanceDetailLoader : LoaderBase<WorkflowInstanceDetail>
	{
		/// <summary>
		/// These static loaders are shared by all instances, so they must not keep state between
		/// calls.
		/// </summary>
		private static WorkflowDefLoader _workflowDefLoader;
		private static WorkflowContextLoader _workflowContextLoader;
		private static WorkflowStepInstanceDetailLoader _workflowStepInstanceDetailLoader;
		private static EntityLoader _entityLoader;
		static WorkflowInstanceDetailLoader()
		{
			_workflowDefLoader = new WorkflowDefLoader();
			_workflowContextLoader = new WorkflowContextLoader();
			_workflowStepInstanceDetailLoader = new WorkflowStepInstanceDetailLoader();
			// This entity loader has no session, unlike the one in WorkflowFormLoader.
			_entityLoader = new EntityLoader();
		}

		// # # -=UDTHE=- Start Constructor.
		public WorkflowInstanceDetailLoader() : base(WorkflowInstanceDetailXml.WorkflowInstanceDetail, WorkflowInstanceDetailXml.WorkflowInstanceDetails) { }

		/// <summary>
		/// These names mirror the literals used below; changing one without the other breaks the
		/// round trip.
		/// </summary>
		public static class WorkflowInstanceDetailXml
		{
			public const string WorkflowInstanceDetail = "WorkflowInstanceDetail";
			public const string WorkflowInstanceDetails = "WorkflowInstanceDetails";
			public const string Definition = "Definition";
			public const string Context = "Context";
			public const string Created = "Created";
			public const string ActiveSteps = "ActiveSteps";
			public const string RootEntity = "RootEntity";
			public const string RootEntityMaintenanceViewName = "RootEntityMaintenanceViewName";
		}
		// # # -=UDTHE=- End Constructor.

		/// <summary>
		/// Fills in the fields of workflowInstanceDetail with workflowInstanceDetailXml
		/// </summary>
		/// <param name="workflowInstanceDetailXml"></param>
		/// <param name="workflowInstanceDetail"></param>
		protected override void createFromXml(XElement workflowInstanceDetailXml, WorkflowInstanceDetail workflowInstanceDetail)
		{
			// #Load Reference Member Properties
			XElement rootEntityXml = workflowInstanceDetailXml.Element("RootEntity");
			if (rootEntityXml != null)
			{
				// RootEntity is written under the RootEntity name, so the read looks up the same
				// element.
				workflowInstanceDetail.RootEntity = _entityLoader.CreateFromXml(rootEntityXml);
			}

			// #Load Reference Member Properties
			XElement definitionXml = workflowInstanceDetailXml.Element("Definition");
			if (definitionXml != null)
			{
				// Definition is written by the def loader under its own element name, which may
				// differ from Definition, so this lookup may not find it.
				workflowInstanceDetail.Definition = _workflowDefLoader.CreateFromXml(definitionXml);
			}

			// #Load Reference Member Properties
			XElement contextXml = workflowInstanceDetailXml.Element("Context");
			if (contextXml != null)
			{
				// The context loader writes its own root name, not Context, so this lookup
				// likewise may not find it.
				workflowInstanceDetail.Context = _workflowContextLoader.CreateFromXml(contextXml);
			}

			// #Load Primitive Member Properties
			workflowInstanceDetail.Created = workflowInstanceDetailXml.GetDateTime(WorkflowInstanceDetailXml.Created);

			// #Load Collection Member Properties
			XElement activeStepsXml = workflowInstanceDetailXml.Element("ActiveSteps");
			if (activeStepsXml != null)
			{
				// Steps are appended to the existing list, so ActiveSteps must already be
				// non-null.
				workflowInstanceDetail.ActiveSteps.AddRange(_workflowStepInstanceDetailLoader.CreateListFromXml(activeStepsXml));
			}

			// #Load Primitive Member Properties
			workflowInstanceDetail.RootEntityMaintenanceViewName = workflowInstanceDetailXml.GetString("RootEntityMaintenanceViewName");
		}

		/// <summary>
		/// Fills in workflowInstanceDetailXml with values from its corresponding WorkflowInstanceDetail instance.
		/// </summary> 
		/// <param name="workflowInstanceDetail"></param>
		/// <param name="workflowInstanceDetailXml"></param>
		protected override void createXml(WorkflowInstanceDetail workflowInstanceDetail, XElement workflowInstanceDetailXml)
		{
			// #Save Reference Member Properties
			if (workflowInstanceDetail.RootEntity != null)
			{
				workflowInstanceDetailXml.Add(_entityLoader.CreateXml(workflowInstanceDetail.RootEntity, "RootEntity"));
			}

			// #Save Reference Member Properties
			if (workflowInstanceDetail.Definition != null)
			{
				workflowInstanceDetailXml.Add(_workflowDefLoader.CreateXml(workflowInstanceDetail.Definition));
			}

			// #Save Reference Member Properties
			if (workflowInstanceDetail.Context != null)
			{
				workflowInstanceDetailXml.Add(_workflowContextLoader.CreateXml(workflowInstanceDetail.Context));
			}

			// #Save Primitive Member Properties
			workflowInstanceDetailXml.SetValue(WorkflowInstanceDetailXml.Created, workflowInstanceDetail.Created);

			// #Save Collection Member Properties
			if (workflowInstanceDetail.ActiveSteps != null && workflowInstanceDetail.ActiveSteps.Any())
			{
				// Empty active steps are not written, so on read they stay whatever the new
				// instance starts with.
				workflowInstanceDetailXml.Add(_workflowStepInstanceDetailLoader.CreateListXml(workflowInstanceDetail.ActiveSteps, "ActiveSteps"));
			}

			// #Save Primitive Member Properties
			workflowInstanceDetailXml.SetValue("RootEntityMaintenanceViewName", workflowInstanceDetail.RootEntityMaintenanceViewName);
		}
	}
}
