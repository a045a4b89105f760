/*
 * Pairs an entity id with the commands offered for that entity. Commands are added one at a time
 * into a list that is created on first add and nested under "CommandInfos", and CommandInfos()
 * returns an empty sequence when there are none.
 */
using System.Collections.Generic;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command;

public class ItemCommandsInfo : Propertied
{
	private PropertiedCollection<CommandInfo>? _commandInfos;

	public long EntityId() => Properties.Long( Names.EntityId );

	public ItemCommandsInfo EntityId( long entityId )
	{
		Properties.Long( Names.EntityId, entityId );
		return this;
	}

	public IEnumerable<CommandInfo> CommandInfos() => _commandInfos ?? OrderedHelper<CommandInfo>.Empty;

	/// <summary>
	/// A list created here is a plain PropertiedCollection, while one loaded in onPropertiesSet is
	/// a CommandInfoCollection; both sit under the same key.
	/// </summary>
	public ItemCommandsInfo CommandInfo( CommandInfo commandInfo )
	{
		if( _commandInfos == null )
			_commandInfos = new( Properties.New( Names.CommandInfos ) );

		_commandInfos.Add( commandInfo );
		return this;
	}

	public ItemCommandsInfo()
		: base( nameof( ItemCommandsInfo ) )
	{
	}

	public ItemCommandsInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		// CommandInfoCollection maps each entry's property name to its command type, so items
		// commands come back as ItemsCommandInfo.
		if( Properties.Properties( Names.CommandInfos ) is PropertyCollection commandInfos )
			_commandInfos = new CommandInfoCollection( commandInfos );
	}

	private class Names
	{
		public const string EntityId				= nameof( EntityId );
		public const string ItemCommandsInfo		= nameof( ItemCommandsInfo );
		public const string CommandInfos			= nameof( CommandInfos );
	}
}
