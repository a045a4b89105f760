/*
 * Base for every dashboard widget: id, label, one data source, a grid position and an ordered list
 * of series. Scalar values live in the widget's PropertyCollection. The child objects are also
 * held in wrapper fields. Those fields are created on first use, or rebuilt from stored children
 * in onPropertiesSet, so the fields and the stored properties stay paired.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.dashboard.widget.data;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public abstract class WidgetDef : Propertied
	{
		protected WidgetDef (string name) : base (name) { }
		protected WidgetDef (PropertyCollection properties) : base (properties) { }

		/// <summary>
		/// Holds at most one data source when set through DataSource(value), because that setter
		/// clears before adding.
		/// </summary>
		protected PropertiedCollection<WidgetDataSourceDef> _dataSource;
		public WidgetDataSourceDef DataSource ()
		{
			return _dataSource?.FirstOrDefault ();
		}

		public WidgetDef DataSource (WidgetDataSourceDef dataSource)
		{
			// Clearing first means DataSource(null) empties the collection, and DataSource() then
			// returns null.
			_dataSource?.Clear();

			if (dataSource != null)
			{
				if (_dataSource == null)
					_dataSource = new PropertiedCollection<WidgetDataSourceDef> (
						Properties.New("DataSource"));

				_dataSource.Add(dataSource);
			}

            return this;
		}

	    public Guid Id()
	    {
	        // Reads Guid.Empty when no id has been stored.
	        return Properties.GuidOrDefault("Id", Guid.Empty).Value;
	    }

	    public WidgetDef Id (Guid id)
	    {
	        Properties.Guid ("Id", id);
	        return this;
	    }

	    public string Label ()
	    {
	        return Properties.String ("Label");
	    }

	    public WidgetDef Label (string label)
	    {
	        Properties.String ("Label", label);
	        return this;
	    }

	    protected Position _position;
	    public Position Position ()
	    {
	        return _position;
	    }

	    public WidgetDef Position (Position position)
	    {
	        // Keeps the object and links its properties under "Position", so later changes to that
	        // Position reach the stored data; null clears both.
	        _position = position;
            Properties.Properties("Position", position?.Properties);

            return this;
	    }

	    PropertiedCollection<Series> _series;
	    public WidgetDef Series (Series series)
	    {
	        createSeries ();

	        _series.Add (series);

	        return this;
	    }

	    public IOrdered<Series> Series ()
	    {
	        // Returns the shared empty ordered set when no series exist, never null.
	        return (IOrdered<Series>) _series ?? OrderedHelper<Series>.Empty;
	    }

	    public WidgetDef RemoveSeries (Series series)
	    {
	        _series?.Remove (series);
	        return this;
	    }

	    private void createSeries()
	    {
	        // Creates the "Series" child once, so repeated Series calls append to the same list.
	        if (_series == null)
	            _series = new PropertiedCollection<Series>(Properties.New("Series"));
	    }

	    protected override void onPropertiesSet ()
	    {
	        base.onPropertiesSet ();

	        // The factory picks the concrete data source type from the stored child; if the child
	        // is absent, the field keeps its prior value.
	        var dataSourceProperties = Properties.Properties("DataSource");
	        if (dataSourceProperties != null)
	            _dataSource = new PropertiedCollection<WidgetDataSourceDef> (
	                dataSourceProperties, WidgetDataSourceDefFactory.Create);

	        // Position keeps its prior value when the stored data has no "Position" child.
	        var positionProperties = Properties.Properties ("Position");
	        if (positionProperties != null)
	            _position = new Position (positionProperties);

	        // Unlike DataSource and Position, the series field is reset to null when the stored
	        // data has no "Series" child.
	        _series = Properties.Properties ("Series")
	            ?.ToPropertiedCollection<Series> (null);
	    }
	}
}
