/*
 * Describes one command as stored properties: name, group, label, action string, a "Sets" string,
 * a nullable type, three optional disable flags, an optional prompt, and visible and enabled
 * conditions. The conditions and the prompt are cached in typed fields whose properties are nested
 * under their keys, and onPropertiesSet rebuilds those fields from stored properties.
 * AssuageConditions hands the condition collections to a caller's callback, and Culturize rewrites
 * the command and prompt labels through a tokenizer. CommandInfoCollection builds instances of
 * this class or ItemsCommandInfo according to each entry's property name.
 */
using System;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.view;

namespace alnevan.galnelio.hub.command;

public class CommandInfo : Propertied
{
	/// <summary>
	/// Through this class's setters each condition collection holds at most one condition, and the
	/// getters return its first entry.
	/// </summary>
	protected ConditionCollection? _visibleWhen;
	protected ConditionCollection? _enabledWhen;
	protected PromptInfo? _promptInfo;

	public string? GroupName() => Properties.String( Names.GroupName );

	public CommandInfo GroupName( string? groupName )
	{
		Properties.String( Names.GroupName, groupName );
		return this;
	}

	public string? Name() => Properties.String( Names.Name );

	public CommandInfo Name( string? name )
	{
		Properties.String( Names.Name, name );
		return this;
	}

	public string? Label() => Properties.String( Names.Label );

	public CommandInfo Label( string? label )
	{
		Properties.String( Names.Label, label );
		return this;
	}

	public string? Action() => Properties.String( Names.Action );

	public CommandInfo Action( string? action )
	{
		Properties.String( Names.Action, action );
		return this;
	}

	public bool? DisableValidation() => Properties.BoolOrDefault( Names.DisableValidation );

	public CommandInfo DisableValidation( bool? disableValidation )
	{
		Properties.Bool( Names.DisableValidation, disableValidation );
		return this;
	}

	public bool? DisableBatching() => Properties.BoolOrDefault( Names.DisableBatching );

	public CommandInfo DisableBatching( bool? disableBatching )
	{
		Properties.Bool( Names.DisableBatching, disableBatching );
		return this;
	}

	public bool? DisableRefreshLog() => Properties.BoolOrDefault( Names.DisableRefreshLog );

	public CommandInfo DisableRefreshLog( bool? disableRefreshLog )
	{
		Properties.Bool( Names.DisableRefreshLog, disableRefreshLog );
		return this;
	}

	public string? Sets() => Properties.String( Names.Sets );

	public CommandInfo Sets( string? sets )
	{
		Properties.String( Names.Sets, sets );
		return this;
	}

	public Condition? VisibleWhen() => _visibleWhen?.FirstOrDefault();

	/// <summary>
	/// Replaces rather than appends: the collection is created under "VisibleWhen" on the first
	/// call and cleared on later ones, then given the new condition. For example, VisibleWhen(a)
	/// followed by VisibleWhen(b) leaves only b, and VisibleWhen(null) leaves an empty collection,
	/// so the getter returns null.
	/// </summary>
	public CommandInfo VisibleWhen( Condition? visibleWhen )
	{
		if( _visibleWhen == null )
			_visibleWhen = new( Properties.New( Names.VisibleWhen ) );
		else
			_visibleWhen.Clear();

		if( visibleWhen != null )
			_visibleWhen.Add( visibleWhen );

		return this;
	}

	public Condition? EnabledWhen() => _enabledWhen?.FirstOrDefault();

	/// <summary>
	/// Follows the same replace rule as VisibleWhen, under the "EnabledWhen" key.
	/// </summary>
	public CommandInfo EnabledWhen( Condition? enabledWhen )
	{
		if( _enabledWhen == null )
			_enabledWhen = new( Properties.New( Names.EnabledWhen ) );
		else
			_enabledWhen.Clear();

		if( enabledWhen != null )
			_enabledWhen.Add( enabledWhen );

		return this;
	}

	public PromptInfo? PromptInfo() => _promptInfo;

	public CommandInfo PromptInfo( PromptInfo? promptInfo )
	{
		_promptInfo = promptInfo;
		Properties.Properties( Names.PromptInfo, promptInfo?.Properties );
		return this;
	}

	/// <summary>
	/// Stored under the literal "Type" key; reads null when no type is set.
	/// </summary>
	public CommandType? Type() => Properties.EnumOrNull<CommandType>( "Type" );

	public CommandInfo Type( CommandType? type )
	{
		Properties.Enum( "Type", type );
		return this;
	}

	public CommandInfo()
		: base( Names.CommandInfo )
	{
	}

	/// <summary>
	/// Lets subclasses choose their own property name. ItemsCommandInfo passes "ItemsCommandInfo",
	/// which is one of the two names CommandInfoCollection maps to a class.
	/// </summary>
	public CommandInfo( string name )
		: base( name )
	{
	}

	public CommandInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	/// <summary>
	/// Calls the callback for the enabled conditions first and the visible ones second, passing
	/// true as the flag each time; a collection that was never created or loaded is skipped.
	/// </summary>
	public void AssuageConditions( EntityData entityData, Action<EntityData,IOrdered<Condition>,bool> onAssuage )
	{
		if( _enabledWhen != null )
			onAssuage( entityData, _enabledWhen, true );

		if( _visibleWhen != null )
			onAssuage( entityData, _visibleWhen, true );
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		if( Properties.Properties( Names.VisibleWhen ) is PropertyCollection visibleWhen )
			_visibleWhen = new ConditionCollection( visibleWhen );

		if( Properties.Properties( Names.EnabledWhen ) is PropertyCollection enabledWhen )
			_enabledWhen = new ConditionCollection( enabledWhen );

		if( Properties.Properties( Names.PromptInfo ) is PropertyCollection promptInfo )
			_promptInfo = new PromptInfo( promptInfo );
	}

	private static class Names
	{
		public const string GroupName					= "GroupName";
		public const string Name						= "Name";
		public const string Label						= "Label";
		public const string CommandInfo					= nameof( CommandInfo );
		public const string Action						= "Action";
		public const string VisibleWhen					= "VisibleWhen";
		public const string EnabledWhen					= "EnabledWhen";
		public const string DisableValidation			= "DisableValidation";
		public const string DisableBatching				= "DisableBatching";
		public const string DisableRefreshLog			= "DisableRefreshLog";
		public const string PromptInfo					= "PromptInfo";
		public const string Sets						= "Sets";
	}

	/// <summary>
	/// Replaces the command label with the tokenizer's result for it, then does the same for the
	/// prompt label when a prompt is set.
	/// </summary>
	public void Culturize( Func<string,string> tokenizer )
	{
		Label( tokenizer( Label() ) );
		if( PromptInfo() is not null )
			PromptInfo().Label( tokenizer( PromptInfo().Label() ) );
	}
}
