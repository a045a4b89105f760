/*
 * App list commands numbered 0 to 3 in order, from CreateAppList to GetAppListsForApp.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service;
using alnevan.galnelio.app;

namespace alnevan.galnelio.applist
{
	public enum AppListCommand
	{
		CreateAppList,
		ResolveAppList,
		SaveLists,
		GetAppListsForApp
	}
}
