/*
 * Factory contract that builds an IAppList from controller settings, a HubInfo and an AppListInfo.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.hub;

namespace alnevan.galnelio.appList
{
	public interface IAppListFactory
	{
		IAppList Create( ControllerSettings settings, HubInfo appInfoHub, AppListInfo appListInfo );
	}
}
