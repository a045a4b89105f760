/*
 * Maps an AppHost to and from an XML element whose child names come from AppHostXml. CreateFromXml
 * and CreateXml use the same five names, so an element written by one can be read back by the
 * other.
 */
using System.Xml.Linq;
using static alnevan.galnelio.utility.XDocExtensions;

namespace alnevan.galnelio.apphost.loader
{
	public class AppHostLoader
	{
		public AppHost CreateFromXml(XElement appHostXml)
		{
			var appHost = new AppHost();

			appHost.IsCurrentVersion = appHostXml.GetBool(AppHostXml.IsCurrentVersion);
			appHost.Key = appHostXml.GetString(AppHostXml.Key);
			appHost.Name = appHostXml.GetString(AppHostXml.Name);
			appHost.PlatformVersion = appHostXml.GetString(AppHostXml.PlatformVersion);
			appHost.Version = appHostXml.GetString(AppHostXml.Version);

			return appHost;
		}

		public XElement CreateXml(AppHost appHost)
		{
			XElement appHostXml = new XElement(AppHostXml.AppHost);

			// Each value is written with its type default, false or null, as the third argument.
			appHostXml.SetValue(AppHostXml.IsCurrentVersion, appHost.IsCurrentVersion, false);
			appHostXml.SetValue(AppHostXml.Key, appHost.Key, (string)null);
			appHostXml.SetValue(AppHostXml.Name, appHost.Name, (string)null);
			appHostXml.SetValue(AppHostXml.PlatformVersion, appHost.PlatformVersion, (string)null);
			appHostXml.SetValue(AppHostXml.Version, appHost.Version, (string)null);

			return appHostXml;
		}
	}
}
