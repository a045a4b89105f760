/*
 * Five string constants, each equal to its own identifier, kept together as fixed attribute keys.
 */
namespace alnevan.galnelio.scheduling.SageIntacctIntegration
{
	public class SageIntacctIntegrationScheduleEntityAttribute
	{
		public const string IntegrationDirection = "IntegrationDirection";
		public const string EntityType = "EntityType";
		public const string Credentials = "Credentials";
		public const string Fields = "Fields";
		public const string Conditions = "Conditions";
	}
}
