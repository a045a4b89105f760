/*
 * Maps an EnabledApp to an EnabledApp element and back, with any AppConfiguration child handled by
 * AppConfigurationLoader. Lists of them are wrapped in an EnabledApps element.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.app.loader;

public class EnabledAppLoader
{
	public EnabledApp CreateFromXml(XElement enabledAppXml)
	{
		var enabledApp = new EnabledApp();
		enabledApp.Name        = enabledAppXml.GetString("Name");
		enabledApp.Label       = enabledAppXml.GetString("Label");
		enabledApp.Description = enabledAppXml.GetString("Description");

		// Element returns only the first AppConfiguration child, and AppConfiguration stays unset
		// when there is none.
		if (enabledAppXml.Element("AppConfiguration") != null)
		{
			var loader = new configuration.loader.AppConfigurationLoader();
			enabledApp.AppConfiguration = loader.CreateFromXml(enabledAppXml.Element("AppConfiguration"));
		}

		return enabledApp;
	}

	public XElement CreateXml(EnabledApp enabledApp)
	{
		// XAttribute rejects a null value, so Name, Label and Description must all be set before
		// this is called.
		var enabledAppXml = new XElement("EnabledApp",
		                                 new XAttribute("Name", enabledApp.Name),
		                                 new XAttribute("Label", enabledApp.Label),
		                                 new XAttribute("Description", enabledApp.Description));

		if (enabledApp.AppConfiguration != null)
		{
			var loader = new configuration.loader.AppConfigurationLoader();
			enabledAppXml.Add(loader.CreateXml(enabledApp.AppConfiguration));
		}

		return enabledAppXml;
	}

	public XElement CreateEnabledAppListXml(List<EnabledApp> enabledApps)
	{
		var enabledAppsXml = new XElement("EnabledApps");

		foreach (var enabledApp in enabledApps)
		{
			enabledAppsXml.Add(CreateXml(enabledApp));
		}

		return enabledAppsXml;
	}

	public List<EnabledApp> CreateEnabledAppListFromXml(XElement enabledAppsXml)
	{
		// Only direct EnabledApp children are converted, in document order, and other children are
		// ignored. An empty wrapper yields an empty list.
		return enabledAppsXml.Elements("EnabledApp").Select(CreateFromXml).ToList();
	}
}
