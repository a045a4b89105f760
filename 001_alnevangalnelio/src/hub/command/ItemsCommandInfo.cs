/*
 * A command that acts on items. It adds an items path, a batch flag, an include-all flag, a source
 * entity index key, a source entity path, and condition collections for visibility and enablement.
 * The base class's condition setters keep a single condition, but these accessors take and return
 * a whole ConditionCollection. Its property name is "ItemsCommandInfo", which
 * CommandInfoCollection uses to rebuild it as this class.
 */
using System;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.hub.command;

public class ItemsCommandInfo : CommandInfo
{
	/// <summary>
	/// These fields use the same "VisibleWhen" and "EnabledWhen" keys as CommandInfo's fields, so
	/// after loading, both the base accessors and these wrap the same stored entries.
	/// </summary>
	private ConditionCollection? _visibleConditions;
	private ConditionCollection? _enabledConditions;

	public string? ItemsPath() => Properties.String( Names.ItemsPath );

	public ItemsCommandInfo ItemsPath( string? itemsPath )
	{
		Properties.String( Names.ItemsPath, itemsPath );
		return this;
	}

	/// <summary>
	/// Reads false when the flag was never stored.
	/// </summary>
	public bool? IsItemsBatch() => Properties.BoolOrDefault( Names.IsItemsBatch, false );

	public ItemsCommandInfo IsItemsBatch( bool isItemsBatch )
	{
		Properties.Bool( Names.IsItemsBatch, isItemsBatch );
		return this;
	}

	public Guid CommandSourceEntityIndexKey() => Properties.Guid( Names.CommandSourceEntityIndexKey );

	public ItemsCommandInfo CommandSourceEntityIndexKey( Guid key )
	{
		Properties.Guid( Names.CommandSourceEntityIndexKey, key );
		return this;
	}
	public string? CommandSourceEntityPath() => Properties.String( Names.CommandSourceEntityPath );

	public ItemsCommandInfo CommandSourceEntityPath( string? key)
	{
		Properties.String( Names.CommandSourceEntityPath, key );
		return this;
	}

	/// <summary>
	/// Unwraps the nullable read, giving false when the flag is unset.
	/// </summary>
	public bool IncludeAll() => Properties.BoolOrDefault( Names.IncludeAll, false  ).Value;

	public ItemsCommandInfo IncludeAll( bool includeAll )
	{
		Properties.Bool( Names.IncludeAll, includeAll );
		return this;
	}

	/// <summary>
	/// Hides the base getter: on this type it returns the whole collection instead of its first
	/// condition.
	/// </summary>
	public ConditionCollection? VisibleWhen() => _visibleConditions;

	/// <summary>
	/// With null, a fresh empty collection is created for the field and also replaces the stored
	/// properties.
	/// </summary>
	public ItemsCommandInfo VisibleWhen( ConditionCollection? conditionCollection )
	{
		if( conditionCollection == null )
		{
			_visibleConditions = new( Names.VisibleWhen );
			Properties.Properties( Names.VisibleWhen, _visibleConditions.Properties );
		}
		else
		{
			Properties.Properties( Names.VisibleWhen, conditionCollection.Properties );
			_visibleConditions = conditionCollection;
		}
		return this;
		
	}

	/// <summary>
	/// Hides the base getter in the same way as VisibleWhen.
	/// </summary>
	public ConditionCollection? EnabledWhen() => _enabledConditions;

	/// <summary>
	/// Same as VisibleWhen: null resets both the field and the stored EnabledWhen properties.
	/// </summary>
	public ItemsCommandInfo EnabledWhen( ConditionCollection? conditionCollection )
	{
		if( conditionCollection == null )
		{
			_enabledConditions = new( Names.EnabledWhen );
			Properties.Properties( Names.EnabledWhen, _enabledConditions.Properties );
		}
		else
		{
			Properties.Properties( Names.EnabledWhen, conditionCollection.Properties );
			_enabledConditions = conditionCollection;
		}
		return this;
	}

	public ItemsCommandInfo()
		: base( Names.ItemsCommandInfo )
	{
	}

	public ItemsCommandInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	/// <summary>
	/// Runs after the base load, which has already built CommandInfo's single-condition fields from
	/// these same keys.
	/// </summary>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		if( Properties.Properties( Names.VisibleWhen ) is PropertyCollection visibleWhen )
			_visibleConditions = new ConditionCollection( visibleWhen );

		if( Properties.Properties( Names.EnabledWhen ) is PropertyCollection enabledWhen )
			_enabledConditions = new ConditionCollection( enabledWhen );
	}

	private static class Names
	{
		public const string ItemsPath				= nameof( ItemsPath );
		public const string ItemsCommandInfo		= nameof( ItemsCommandInfo );
		public const string VisibleWhen				= nameof( VisibleWhen );
		public const string EnabledWhen				= nameof( EnabledWhen );
		public const string IsItemsBatch			= nameof( IsItemsBatch );
		public const string IncludeAll				= nameof( IncludeAll );
		public const string CommandSourceEntityIndexKey	= nameof( CommandSourceEntityIndexKey );
		public const string CommandSourceEntityPath	= nameof( CommandSourceEntityPath );
	}
}
