/*
 * Maps an OpenAppResult to an OpenApp element and back. Token is the only field carried, and this
 * loader is built without a session.
 */
#region

using System.Xml.Linq;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.app.loader;

public class OpenAppResultLoader : alnevan.galnelio.loader.LoaderBase<OpenAppResult>
{
	public OpenAppResultLoader() : base("OpenApp", "OpenApps")
	{
	}

	protected override void createFromXml(XElement openAppResultXml, OpenAppResult openAppResult)
	{
		openAppResult.Token = openAppResultXml.GetString("Token");
	}

	protected override void createXml(OpenAppResult openAppResult, XElement openAppResultXml)
	{
		openAppResultXml.SetValue("Token", openAppResult.Token);
	}
}
