/*
 * One string constant, Type, whose value equals its identifier.
 */
namespace alnevan.galnelio.scheduling.SecurityAudit
{
	public class SecurityAuditEntityScheduleAttribute
	{
		public const string Type = "Type";
	}
}
