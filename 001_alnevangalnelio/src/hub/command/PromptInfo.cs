/*
 * Describes a prompt shown for a command: a view definition name, label, binding source, result
 * path, prompt type, a cancel-disabling flag, an optional enabling condition, and an optional view
 * event. Its members carry Bindable flags and custom editor attributes. The view event and the
 * condition are nested in Properties and rebuilt by onPropertiesSet, while the linked command info
 * lives only in a field.
 */
using System;
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.command;

[Bindable( true )]
public class PromptInfo : Propertied
{
	/// <summary>
	/// Through EnabledWhen this holds at most one condition, and the getter returns its first
	/// entry.
	/// </summary>
	protected ConditionCollection? _enabledWhen;

	private CommandInfo? _commandInfo;
	private ViewEvent? _viewEvent;

	[Bindable( true )]
	[ViewDefEditor]
	public string? ViewDef() => Properties.String( Names.ViewDef );

	public PromptInfo ViewDef( string? viewDef )
	{
		Properties.String( Names.ViewDef, viewDef );
		return this;
	}

	[Bindable( true )]
	[LabelEditor]
	public string? Label() => Properties.String( Names.Label );

	public PromptInfo Label( string? label )
	{
		Properties.String( Names.Label, label );
		return this;
	}
	
	[Bindable( true )]
	[BindingSourceEditor]
	public string? BindingSource() => Properties.String( Names.BindingSource );

	public PromptInfo BindingSource( string? bindingSource )
	{
		Properties.String( Names.BindingSource, bindingSource );
		return this;
	}
	
	[Bindable( true )]
	public bool? DisableCancel() => Properties.BoolOrDefault( Names.DisableCancel );

	public PromptInfo DisableCancel( bool? disableCancel )
	{
		Properties.Bool( Names.DisableCancel, disableCancel );
		return this;
	}
	
	[Bindable( true )]
	[PathEditor]
	public string? ResultPath() => Properties.String( Names.ResultPath );

	public PromptInfo ResultPath( string? resultPath )
	{
		Properties.String( Names.ResultPath, resultPath );
		return this;
	}

	/// <summary>
	/// Falls back to PromptType.Default when no type is stored.
	/// </summary>
	[Bindable( true )]
	public PromptType Type() => Properties.EnumOrDefault( Names.Type, PromptType.Default );

	public PromptInfo Type( PromptType type )
	{
		Properties.Enum( Names.Type, type );
		return this;
	}
	
	[Bindable( true )]
	public Condition? EnabledWhen() => _enabledWhen?.FirstOrDefault();

	/// <summary>
	/// Replaces any earlier condition: the collection is created under "EnabledWhen" on the first
	/// call and cleared on later ones, then given the new condition. Null leaves it empty, so the
	/// getter returns null.
	/// </summary>
	public PromptInfo EnabledWhen( Condition? enabledWhen )
	{
		if( _enabledWhen == null )
			_enabledWhen = new( Properties.New( Names.EnabledWhen ) );
		else
			_enabledWhen.Clear();

		if( enabledWhen != null )
			_enabledWhen.Add( enabledWhen );

		return this;
	}

	[Bindable( false )]
	public CommandInfo? CommandInfo() => _commandInfo;

	/// <summary>
	/// Sets only the field and writes nothing into Properties, so the link is not part of the
	/// stored property tree and onPropertiesSet does not restore it.
	/// </summary>
	public PromptInfo CommandInfo( CommandInfo? commandInfo )
	{
		_commandInfo = commandInfo;
		return this;
	}

	[Bindable( false )]
	public ViewEvent? ViewEvent() => _viewEvent;

	/// <summary>
	/// Caches the event and nests its properties under "ViewEvent"; a null event stores null there.
	/// </summary>
	public PromptInfo ViewEvent( ViewEvent? viewEvent )
	{
		_viewEvent = viewEvent;
		Properties.Properties( Names.ViewEvent, viewEvent?.Properties );
		return this;
	}

	public PromptInfo()
		: base( Names.PromptInfo )
	{
	}

	public PromptInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	/// <summary>
	/// Calls the callback once with the enabled condition collection and true, and does nothing if
	/// that collection was never created or loaded.
	/// </summary>
	public void AssuageConditions( EntityData entityData, Action<EntityData,IOrdered<Condition>,bool> onAssuage )
	{
		if( _enabledWhen != null )
			onAssuage( entityData, _enabledWhen, true );
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		if( Properties.Properties( Names.ViewEvent ) is PropertyCollection viewEvent )
			_viewEvent = new ViewEvent( viewEvent );
		
		if( Properties.Properties( Names.EnabledWhen ) is PropertyCollection enabledWhen )
			_enabledWhen = new ConditionCollection( enabledWhen );
	}

	private static class Names
	{
		public const string PromptInfo				= nameof( PromptInfo );
		public const string ViewDef					= nameof( ViewDef );
		public const string Label					= nameof( Label );
		public const string ResultPath				= nameof( ResultPath );
		public const string Type					= nameof( Type );
		public const string ViewEvent				= nameof( ViewEvent );
		public const string BindingSource			= nameof( BindingSource );
		public const string EnabledWhen				= nameof( EnabledWhen );
		public const string DisableCancel			= nameof( DisableCancel );
	}
}
