/*
 * Command set with one member, AddGatewayEvent, whose value is 0.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service;

namespace alnevan.galnelio.bluecats
{
	public enum BlueCatsCommand
	{
		AddGatewayEvent
	}
}
