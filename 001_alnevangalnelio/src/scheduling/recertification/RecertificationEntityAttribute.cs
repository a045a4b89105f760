/*
 * A single string constant, Recertification, equal to its identifier.
 */
namespace alnevan.galnelio.scheduling.recertification
{
	public class RecertificationEntityAttribute
	{
		public const string Recertification = "Recertification";
	}
}
