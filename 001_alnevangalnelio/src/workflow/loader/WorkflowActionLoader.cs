/*
 * Converts workflow actions to and from XML. One action is an "Action" element with Name,
 * CloseTask and IsRecall values and an optional nested activity list, and a list of actions sits
 * under an "Actions" element. Activity XML is handed to ActivityLoader in both directions, and
 * CloseTask uses BooleanType.Default on both read and write.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity.loader;

namespace alnevan.galnelio.workflow.loader
{
	public class WorkflowActionLoader
	{
		public WorkflowAction CreateFromXml(XElement workflowActionXml)
		{
			var wfAction = new WorkflowAction()
				{
					Name = workflowActionXml.GetString("Name"),
					CloseTask = workflowActionXml.GetEnum("CloseTask", BooleanType.Default),
					IsRecall = workflowActionXml.GetBool("IsRecall")
				};

			// When there is no Activities child, Activities keeps whatever value the new
			// WorkflowAction started with.
			var activitiesXml = workflowActionXml.Element("Activities");
			if (activitiesXml != null)
			{
				var loader = new ActivityLoader();
				wfAction.Activities = loader.CreateListFromXml(activitiesXml).ToList();
			}
			return wfAction;
		}

		public XElement CreateXml(WorkflowAction workflowAction)
		{
			var target = new XElement("Action");
			target.SetValue("Name", workflowAction.Name);
			target.SetValue("CloseTask", workflowAction.CloseTask, BooleanType.Default);
			target.SetValue("IsRecall", workflowAction.IsRecall, false);
            
			if (workflowAction.Activities != null)
			{
				var loader = new ActivityLoader();
				target.Add(loader.CreateListXml(workflowAction.Activities));
			}
			return target;
		}

		public List<WorkflowAction> CreateListFromXml(XElement workflowActionsXml)
		{
			// Only direct children named Action are read; any other child element is ignored.
			return workflowActionsXml.Elements("Action")
									 .ToList(CreateFromXml);
		}

		public XElement CreateListXml(IEnumerable<WorkflowAction> workflowActions)
		{
			return new XElement("Actions", workflowActions.Select(CreateXml));
		}
	}
}
