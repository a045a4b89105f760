/*
 * A hub event carrying a list of command infos, a "Sets" string, a suppress-save flag and an
 * action name. The command list is created on first add and nested under "CommandInfos".
 * onPropertiesSet reloads it through CommandInfoCollection, so item commands keep their subclass.
 * GetEventLabel and Culturize both walk that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command;

public class CommandsEvent : HubEvent<CommandsEvent>
{
	protected CommandInfoCollection? _commandInfos;

	public override string EventName => "Commands";

	/// <summary>
	/// Held only in this auto-property, not in Properties, unlike Sets and the suppress-save flag.
	/// </summary>
	public string? ActionName { get; set; }

	public bool? SupressSave() => Properties.BoolOrDefault( Names.SuppressSave );

	public CommandsEvent SuppressSave( bool? suppressSave )
	{
		Properties.Bool( Names.SuppressSave, suppressSave );
		return this;
	}

	public CommandsEvent()
		: base( nameof( CommandsEvent ) )
	{
	}

	public CommandsEvent( HubPath? hubPath )
		: base( nameof( CommandsEvent ), hubPath )
	{
	}

	public CommandsEvent( HubPath? hubPath, string? actionName )
		: base( nameof( CommandsEvent ), hubPath )
	{
		ActionName = actionName;
	}

	public CommandsEvent( PropertyCollection properties )
		: base( properties )
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		if( Properties.Properties( Names.CommandInfos ) is PropertyCollection commandInfos )
			_commandInfos = new CommandInfoCollection( commandInfos );
	}

	public string? Sets() => Properties.String( Names.Sets );

	public CommandsEvent Sets( string? sets )
	{
		Properties.String( Names.Sets, sets );
		return this;
	}

	/// <summary>
	/// Yields an empty sequence, not null, when no commands exist.
	/// </summary>
	public IEnumerable<CommandInfo> Commands()
	{
		return _commandInfos ?? Enumerable.Empty<CommandInfo>();
	}

	public CommandsEvent Command( CommandInfo commandInfo )
	{
		if( _commandInfos == null )
			_commandInfos = new( Properties.New( Names.CommandInfos ) );

		_commandInfos.Add( commandInfo );
		return this;
	}

	public CommandsEvent RemoveCommand( CommandInfo commandInfo )
	{
		if( _commandInfos == null )
			return this;

		_commandInfos.Remove( commandInfo );
		return this;
	}

	/// <summary>
	/// Builds the hub path text, a dash, and then the command names joined by "|". For example,
	/// path text P with commands Save and Close gives "P-Save|Close". With no command list the
	/// label is "P-", and with no path either it is just "-".
	/// </summary>
	public override string GetEventLabel()
	{
		var label = new StringBuilder( HubPath()?.ToString() + "-" );
		if( _commandInfos != null )
			label.Append( String.Join( "|", _commandInfos.Select( ci => ci.Name() ) ) );
		return label.ToString();
	}

	public static class Names
	{
		public const string CommandsEvent			= nameof( CommandsEvent );
		public const string CommandInfos			= nameof( CommandInfos );
		public const string Sets					= nameof( Sets );
		public const string SuppressSave			= nameof( SupressSave );
	}

	/// <summary>
	/// Does nothing when there are no commands; otherwise each command localizes its own label and
	/// its prompt's label.
	/// </summary>
	public void Culturize( Func<string,string> tokenizer )
	{
		if( _commandInfos == null )
			return;

		foreach( CommandInfo info in _commandInfos )
			info.Culturize( tokenizer );
	}
}
