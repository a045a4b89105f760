/*
 * App service commands GetAllItems, SetUser, RemoveUser and GetUsers, numbered 0 to 3.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service;
using alnevan.galnelio.service.loader;

namespace alnevan.galnelio.appservice
{
	public enum AppServiceCommand
	{
		GetAllItems,
		SetUser,
		RemoveUser,
		GetUsers,

	}
}
