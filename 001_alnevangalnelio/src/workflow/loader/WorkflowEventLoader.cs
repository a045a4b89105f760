using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity.loader;

namespace alnevan.galnelio.workflow.loader
{
	/// <summary>
	/// Generated code for WorkflowEvent class.
	/// </summary>
	public class WorkflowEventLoader : LoaderBase<WorkflowEvent>
	{
		// # # -=UDTHE=- Start Constructor.
		public WorkflowEventLoader() : base(WorkflowEvent.Xml.Event, WorkflowEvent.Xml.Events) { }
		// # # -=UDTHE=- End Constructor.

		/// <summary>
		/// Fills in the fields of event with eventXml
		/// </summary>
		/// <param name="workflowEventXml"></param>
		/// <param name="workflowEvent"></param>
		protected override void createFromXml(XElement workflowEventXml, WorkflowEvent workflowEvent)
		{
			// # # -=UDTHE=- Start CreateFromXml.
			workflowEvent.Name = workflowEventXml.GetString(WorkflowEvent.Xml.Name);
			// Type is parsed from its string form, which createXml writes with ToString.
			workflowEvent.Type = EnumHelper<WorkflowEventType>.Parse(workflowEventXml.GetString(WorkflowEvent.Xml.Type));

			// When there is no Activities element, Activities keeps its default.
			XElement activitiesXml = workflowEventXml.Element(WorkflowEvent.Xml.Activities);
			if (activitiesXml != null)
			{
				ActivityLoader activityLoader = new ActivityLoader();
				workflowEvent.Activities = activityLoader.CreateListFromXml(activitiesXml).ToList();
			}
			// # # -=UDTHE=- End CreateFromXml.
		}

		/// <summary>
		/// Fills in eventXml with values from its corresponding WorkflowEvent instance.
		/// </summary> 
		/// <param name="workflowEvent"></param>
		/// <param name="eventXml"></param>
		protected override void createXml(WorkflowEvent workflowEvent, XElement eventXml)
		{
			// # # -=UDTHE=- Start CreateXml.
			eventXml.SetValue(WorkflowEvent.Xml.Name, workflowEvent.Name);
			eventXml.SetValue(WorkflowEvent.Xml.Type, workflowEvent.Type.ToString());
			// A null list writes no element, while an empty list writes an empty container that
			// reads back as an empty list.
			if (workflowEvent.Activities != null)
			{
				ActivityLoader activityLoader = new ActivityLoader();
				eventXml.Add(activityLoader.CreateListXml(workflowEvent.Activities));
			}
			// # # -=UDTHE=- End CreateXml.
		}
	}
}
