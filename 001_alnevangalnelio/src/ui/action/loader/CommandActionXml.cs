/*
 * Names for command action entries: the element, its plural, command, action and process source;
 * CommandActions matches ActionXml.CommandActions.
 */
namespace alnevan.galnelio.ui.action.loader
{
	public static class CommandActionXml
	{
		public const string CommandAction = @"CommandAction";
		public const string CommandActions = @"CommandActions";
		public const string Command = @"Command";
		public const string Action = @"Action";
        public const string ProcessSource = @"ProcessSource";
	}
}
