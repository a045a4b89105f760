/*
 * Describes a partition of calendars: an optional currency nested under "Currency", an optional
 * initial calendar id, and an ordered list of CalendarInfo entries nested under "CalendarInfos"
 * that is created on first add. Typed fields cache the nested objects, setters keep them in step
 * with the properties, and onPropertiesSet rebuilds them from the stored properties.
 */
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.currency;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.calendar;

public class CalendarPartitionInfo : Propertied
{
	private PropertiedCollection<CalendarInfo>? _calendarInfos;
	private CurrencyInfo? _currency;

	public CurrencyInfo? Currency() => _currency;

	public CalendarPartitionInfo Currency( CurrencyInfo? currency )
	{
		_currency = currency;
		Properties.Properties( "Currency", currency?.Properties );
		return this;
	}

	public CalendarPartitionInfo CalendarInfo( CalendarInfo info )
	{
		createCalendarInfos();
		_calendarInfos!.Add( info );
		return this;
	}

	/// <summary>
	/// When nothing was added, the empty sequence from OrderedHelper is returned in place of null.
	/// </summary>
	public IOrdered<CalendarInfo>? CalendarInfos() => _calendarInfos ?? OrderedHelper<CalendarInfo>.Empty;

	public CalendarPartitionInfo CalendarInfos( IEnumerable<CalendarInfo>? infos )
	{
		if( infos.Any() )
		{
			createCalendarInfos();
			_calendarInfos!.AddRange( infos! );
		}
		return this;
	}

	/// <summary>
	/// Before any info was added there is no list, and removing does nothing.
	/// </summary>
	public CalendarPartitionInfo RemoveCalendarInfo( CalendarInfo info )
	{
		_calendarInfos?.Remove( info );
		return this;
	}

	void createCalendarInfos()
	{
		if( _calendarInfos == null )
			_calendarInfos = new PropertiedCollection<CalendarInfo>( Properties.New( "CalendarInfos" ) );
	}

	/// <summary>
	/// Null when no initial id was stored; the setter takes a plain long, so it cannot clear the
	/// value.
	/// </summary>
	public long? InitialCalendarId() => Properties.LongOrDefault( "InitialCalendarId" );

	public CalendarPartitionInfo InitialCalendarId( long initialCalendarId )
	{
		Properties.Long( "InitialCalendarId", initialCalendarId );
		return this;
	}

	public CalendarPartitionInfo()
		: base( "CalendarPartitionInfo" )
	{
	}

	public CalendarPartitionInfo( PropertyCollection properties )
		: base( properties )
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		if( Properties.Properties( "Currency" ) is PropertyCollection currency )
			_currency = new CurrencyInfo( currency );
		_calendarInfos = Properties.Properties( "CalendarInfos" )?.ToPropertiedCollection<CalendarInfo>();
	}
}
