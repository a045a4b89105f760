/*
 * Scheduled item adding a direction and an entity type; having no constructor of its own,
 * EntityDef and ScheduleType keep their defaults.
 */
namespace alnevan.galnelio.scheduling.SageIntacctIntegration
{
	public class SageIntacctIntegrationScheduledItem : ScheduledItem
	{
		#region Properties
		public IntegrationDirectionType IntegrationDirection { get; set; }
		public string EntityType { get; set; }
		#endregion
	}
}
