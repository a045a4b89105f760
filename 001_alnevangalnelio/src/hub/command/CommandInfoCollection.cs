/*
 * Holds command infos under the "CommandInfos" name and builds each loaded entry through a factory
 * that picks the class from the entry's property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command;

public class CommandInfoCollection : PropertiedCollection<CommandInfo>
{
	public CommandInfoCollection()
		: base( Names.CommandInfos, createCommandInfo )
	{
	}

	public CommandInfoCollection( PropertyCollection properties )
		: base( properties, createCommandInfo )
	{
	}

	/// <summary>
	/// The names "CommandInfo" and "ItemsCommandInfo" map to those classes; any other name yields
	/// null.
	/// </summary>
	private static CommandInfo? createCommandInfo( PropertyCollection properties )
	{
		return properties.PropertyName switch
		{
			nameof( CommandInfo )				=> new CommandInfo( properties ),
			nameof( ItemsCommandInfo )			=> new ItemsCommandInfo( properties ),
			_ => null
		};
	}

	private static class Names
	{
		public const string CommandInfos				= nameof( CommandInfos );
	}
}
