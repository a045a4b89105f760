using System.Xml.Linq;

namespace alnevan.galnelio.ui.action.loader
{
	/// <summary>
	/// Loads and saves a target action: the action an event runs, in its Action child element.
	/// </summary>
	public class TargetActionLoader
	{
		private readonly ActionLoader _actionLoader = new ActionLoader();

		public TargetAction CreateFromXml(XElement targetActionXml)
		{
			return new TargetAction
			{
				Action = _actionLoader.CreateFromParentXml(targetActionXml, TargetActionXml.Action)
			};
		}

		public XElement CreateXml(TargetAction targetAction)
		{
			var targetActionXml = new XElement(TargetActionXml.TargetAction);
			_actionLoader.CreateInParentXml(targetActionXml, targetAction.Action, TargetActionXml.Action);
			return targetActionXml;
		}
	}
}
