/*
 * App list kinds Default, Hosted, Exchange and Deleted, with Default as the zero value.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.hub;

namespace alnevan.galnelio.appList
{
	public enum AppListType
	{
		Default,
		Hosted,
		Exchange,
		Deleted
	}
}
