/*
 * Serializes the result of a domain apps query, delegating app entries to AppInfoLoader and group
 * entries to AppGroupInfoLoader and nesting their list elements under one parent. The Xml
 * constants hold the element names, so reading and writing look for the same wrappers. Each nested
 * loader is built from this loader's Session.
 */
#region

using System.Xml.Linq;
using alnevan.galnelio.session;

#endregion

namespace alnevan.galnelio.app.loader;

public class GetDomainAppsInfoResultLoader : alnevan.galnelio.loader.LoaderBase<GetDomainAppsInfoResult>
{
	public GetDomainAppsInfoResultLoader(SessionInstance sessionInstance) : base("GetDomainAppsInfo",
	                                                                             "GetDomainAppsInfos",
	                                                                             sessionInstance)
	{
	}

	/// <summary>
	/// Results are appended with AddRange, so the Apps and AppGroups lists must already exist on
	/// the result. An absent wrapper leaves its list untouched.
	/// </summary>
	protected override void createFromXml(XElement getDomainAppsInfoXml, GetDomainAppsInfoResult getDomainAppsInfo)
	{
		var appInfosXml = getDomainAppsInfoXml.Element(Xml.AppInfos);

		if (appInfosXml != null)
		{
			var appInfoLoader = new AppInfoLoader(Session);
			getDomainAppsInfo.Apps.AddRange(appInfoLoader.CreateListFromXml(appInfosXml));
		}

		var appGroupInfosXml = getDomainAppsInfoXml.Element(Xml.AppGroupInfos);

		if (appGroupInfosXml != null)
		{
			var appGroupInfoLoader = new AppGroupInfoLoader(Session);
			getDomainAppsInfo.AppGroups.AddRange(appGroupInfoLoader.CreateListFromXml(appGroupInfosXml));
		}
	}

	protected override void createXml(GetDomainAppsInfoResult getDomainAppsInfo, XElement getDomainAppsInfoXml)
	{
		if (getDomainAppsInfo.Apps != null)
		{
			var appInfoLoader = new AppInfoLoader(Session);
			// The wrapper name is passed explicitly so the list lands under AppInfos, the same
			// name createFromXml searches for.
			getDomainAppsInfoXml.Add(appInfoLoader.CreateListXml(getDomainAppsInfo.Apps, Xml.AppInfos));
		}

		if (getDomainAppsInfo.AppGroups != null)
		{
			var appGroupInfoLoader = new AppGroupInfoLoader(Session);
			// A null AppGroups writes nothing, so on reading back AppGroups is simply left without
			// additions.
			getDomainAppsInfoXml.Add(appGroupInfoLoader.CreateListXml(getDomainAppsInfo.AppGroups, Xml.AppGroupInfos));
		}
	}

	public static class Xml
	{
		public const string GetDomainAppsInfo = "GetDomainAppsInfo";

		public const string GetDomainAppsInfos = "GetDomainAppsInfos";

		public const string AppInfos = "AppInfos";

		public const string AppGroupInfos = "AppGroupInfos";
	}
}
