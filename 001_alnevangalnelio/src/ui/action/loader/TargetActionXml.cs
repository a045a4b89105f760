/*
 * Two names, TargetAction and Action, each text equal to its name.
 */
namespace alnevan.galnelio.ui.action.loader
{
	public static class TargetActionXml
	{
		public const string TargetAction = @"TargetAction";
		public const string Action = @"Action";
	}
}
