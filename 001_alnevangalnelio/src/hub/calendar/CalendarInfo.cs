/*
 * Holds a calendar's settings in a property collection: an optional calendar definition nested
 * under "Def", an "IsOwner" flag, and an ordered list of data source infos nested under
 * "DataSourceInfos" that is created on first add. Setters update both the cached typed field and
 * the underlying properties so the two agree, and onPropertiesSet rebuilds the fields from the
 * stored properties.
 */
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.calendar;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.calendar;

public class CalendarInfo : Propertied
{
	private CalendarDef? _def;
	private PropertiedCollection<DataSourceInfo>? _dataSourceInfos;

	public CalendarDef? Def() => _def;

	/// <summary>
	/// Nests the definition's properties under "Def" (a null definition passes null through), then
	/// sets IncludeIfEmpty on those properties; with null there is nothing to flag.
	/// </summary>
	public CalendarInfo Def( CalendarDef? def )
	{
		_def = def;
		Properties.Properties( "Def", def?.Properties );
		if( def != null )
			def.Properties.IncludeIfEmpty = true;
		return this;
	}
	public CalendarInfo DataSourceInfo( DataSourceInfo dataSourceInfo )
	{
		createDataSourceInfos();
		_dataSourceInfos!.Add( dataSourceInfo );
		return this;
	}

	/// <summary>
	/// While nothing has been added, the empty sequence from OrderedHelper is returned in place of
	/// null.
	/// </summary>
	public IOrdered<DataSourceInfo>? DataSourceInfos() => _dataSourceInfos ?? OrderedHelper<DataSourceInfo>.Empty;

	public CalendarInfo DataSourceInfos( IEnumerable<DataSourceInfo>? dataSourceInfo )
	{
		if( dataSourceInfo.Any() )
		{
			createDataSourceInfos();
			_dataSourceInfos!.AddRange( dataSourceInfo! );
		}
		return this;
	}

	public CalendarInfo RemoveDataSourceInfo( DataSourceInfo dataSourceInfo )
	{
		_dataSourceInfos?.Remove( dataSourceInfo );
		return this;
	}

	/// <summary>
	/// The list exists only after the first add, so an info with no data sources has no
	/// "DataSourceInfos" entry at all.
	/// </summary>
	void createDataSourceInfos()
	{
		if( _dataSourceInfos == null )
			_dataSourceInfos = new PropertiedCollection<DataSourceInfo>( Properties.New( "DataSourceInfos" ) );
	}

	/// <summary>
	/// Reads false when the flag was never stored.
	/// </summary>
	public bool IsOwner() => Properties.BoolOrDefault( "IsOwner", false ).Value;

	public CalendarInfo IsOwner( bool isOwner )
	{
		Properties.Bool( "IsOwner", isOwner );
		return this;
	}

	public CalendarInfo()
		: base( "CalendarInfo" )
	{
	}

	public CalendarInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		if( Properties.Properties( "Def" ) is PropertyCollection def )
			_def = new CalendarDef( def );
		_dataSourceInfos = Properties.Properties( "DataSourceInfos" )?.ToPropertiedCollection<DataSourceInfo>();
	}
}
