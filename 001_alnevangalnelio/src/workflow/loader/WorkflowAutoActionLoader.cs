/*
 * Reads and writes automatic workflow actions through LoaderBase, using "AutoAction" for one item
 * and "AutoActions" for a list. This class fills in only the per-item fields: the action name, the
 * mode, and an optional When list of conditions handled by ConditionalLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
	public class WorkflowAutoActionLoader : LoaderBase<WorkflowAutoAction>
	{
		public WorkflowAutoActionLoader()
			: base("AutoAction", "AutoActions")
		{
		}

		protected override void createFromXml(XElement autoActionXml, WorkflowAutoAction autoAction)
		{
			autoAction.Action = autoActionXml.GetString("Action");
			// The second argument is the mode used when the stored text does not give one.
			autoAction.Mode = EnumHelper<WorkflowAutoActionMode>.Parse(autoActionXml.GetString("Mode"), WorkflowAutoActionMode.Default);

			var whenXml = autoActionXml.Element("When");
			if (whenXml != null)
			{
				var loader = new ConditionalLoader();
				autoAction.When = loader.CreateListFromXml(whenXml, false);
			}
		}

		protected override void createXml(WorkflowAutoAction autoAction, XElement autoActionXml)
		{
			autoActionXml.SetValue("Action", autoAction.Action, null);
			autoActionXml.SetValue("Mode", autoAction.Mode.ToString(), null);

			// When must be non-null here; an empty list writes no When element.
			if (autoAction.When.Count > 0)
			{
				var loader = new ConditionalLoader();
				autoActionXml.Add(loader.CreateXmlFromList(autoAction.When, "When"));
			}
		}
	}
}
