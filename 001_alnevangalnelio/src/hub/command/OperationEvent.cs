/*
 * A hub event describing a named operation: the operation and form names, validation and
 * form-closing flags, a root entity id, and an array of source entity data. Values live in
 * Properties, and the source array goes through EntityDatas, which reads and writes it using the
 * "SourceEntityDataStrings" and "SourceEntityDataPack" keys together. Its label is just the
 * operation name.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.command;

public class OperationEvent : HubEvent<OperationEvent>
{
	public override string EventName => "Operation";

	public string? Name() => Properties.String( Names.Name );

	public OperationEvent Name( string? name )
	{
		Properties.String( Names.Name, name );
		return this;
	}

	public string? FormName() => Properties.String( Names.FormName );

	public OperationEvent FormName( string? formName )
	{
		Properties.String( Names.FormName, formName );
		return this;
	}
	
	public bool? DisableValidation() => Properties.BoolOrDefault( Names.DisableValidation );

	public OperationEvent DisableValidation( bool? disableValidation )
	{
		Properties.Bool( Names.DisableValidation, disableValidation );
		return this;
	}
	
	public long? RootEntityId() => Properties.LongOrDefault( Names.RootEntityId );

	public OperationEvent RootEntityId( long? rootEntityId )
	{
		Properties.Long( Names.RootEntityId, rootEntityId );
		return this;
	}

	public EntityData[] Source() => Properties.EntityDatas( Names.SourceEntityDataStrings, Names.SourceEntityDataPack );

	public OperationEvent Source( EntityData[] source )
	{
		Properties.EntityDatas( Names.SourceEntityDataStrings, Names.SourceEntityDataPack, source );
		return this;
	}
	
	/// <summary>
	/// Hides the base Entry so that chained calls keep the OperationEvent type; the entry itself is
	/// handled by the base method.
	/// </summary>
	public new OperationEvent Entry( Entry entry )
	{
		base.Entry( entry );
		return this;
	}

	public bool? CloseForm() => Properties.BoolOrDefault( Names.CloseForm );

	public OperationEvent CloseForm( bool? closeForm )
	{
		Properties.Bool( Names.CloseForm, closeForm );
		return this;
	}

	/// <summary>
	/// Starts without a hub path; the HubPath constructor sets one.
	/// </summary>
	public OperationEvent()
		: base( nameof( OperationEvent ), null )
	{
	}

	public OperationEvent( HubPath? hubPath )
		: base( nameof( OperationEvent ), hubPath )
	{
	}
	
	public OperationEvent( PropertyCollection properties )
		: base( properties )
	{
	}
	
	/// <summary>
	/// Unlike the message-action and commands events, this label leaves out the hub path, and a
	/// null name gives a null label.
	/// </summary>
	public override string GetEventLabel()
	{
		return Name();
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
	}

	private static class Names
	{
		public const string OperationEvent				= nameof( OperationEvent );
		
		public const string Name						= nameof( Name );
		public const string FormName					= nameof( FormName );
		public const string DisableValidation			= nameof( DisableValidation );
		public const string SourceEntityDataStrings		= nameof( SourceEntityDataStrings );
		public const string SourceEntityDataPack		= nameof( SourceEntityDataPack );
		public const string CloseForm					= nameof( CloseForm );
		public const string RootEntityId				= nameof( RootEntityId );
	}
}
