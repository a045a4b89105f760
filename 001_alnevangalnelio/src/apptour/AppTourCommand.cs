using alnevan.galnelio.property;
using alnevan.galnelio.service;
using alnevan.galnelio.serialization;

namespace alnevan.galnelio.apptour
{
	public enum AppTourCommand
	{
		/// <summary>
		/// The only app tour command.
		/// </summary>
		GetDomainAppTours,
	}

}
