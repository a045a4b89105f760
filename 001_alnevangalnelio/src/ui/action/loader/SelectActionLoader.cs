using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.action.loader
{
	/// <summary>
	/// Loads and saves a select action: the action to run and the When conditions that choose it.
	/// </summary>
	public class SelectActionLoader : AppResourceLoaderBase<SelectAction>
	{
		private static readonly ActionLoader _actionLoader = new ActionLoader();

		public SelectActionLoader()
			: base(SelectActionXml.SelectAction, SelectActionXml.SelectAction)
		{
		}

		/// <summary>
		/// Adds the select action as a named child element unless it is empty.
		/// </summary>
		public void CreateInParentXml(XElement parentXml, SelectAction selectAction, XName elementName)
		{
			if (selectAction == null || selectAction.IsEmpty)
			{
				return;
			}
			parentXml.Add(CreateXml(selectAction, elementName));
		}

		protected override void createFromXml(XElement selectActionXml, SelectAction selectAction)
		{
			base.createFromXml(selectActionXml, selectAction);
			selectAction.Action = _actionLoader.CreateFromParentXml(selectActionXml, SelectActionXml.Action);
			var whenXml = selectActionXml.Element(SelectActionXml.When);
			if (whenXml != null)
			{
				selectAction.When = new ConditionalLoader().CreateListFromXml(whenXml);
			}
		}

		protected override void createXml(SelectAction selectAction, XElement selectActionXml)
		{
			base.createXml(selectAction, selectActionXml);
			_actionLoader.CreateInParentXml(selectActionXml, selectAction.Action, SelectActionXml.Action);
			if (selectAction.When != null && selectAction.When.Count > 0)
			{
				selectActionXml.Add(new ConditionalLoader().CreateXmlFromList(selectAction.When, SelectActionXml.When));
			}
		}
	}
}
