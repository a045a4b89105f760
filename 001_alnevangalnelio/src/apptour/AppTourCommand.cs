/*
 * A single app tour command, GetDomainAppTours, with the value 0.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.service;

namespace alnevan.galnelio.apptour
{
	public enum AppTourCommand
	{
		GetDomainAppTours,
	}

}
