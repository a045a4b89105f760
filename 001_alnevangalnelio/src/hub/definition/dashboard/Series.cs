/*
 * Describes one chart series with a key and fill and stroke colour strings, each stored under its
 * own property key. Setters return the series for chaining. The Bindable and ColorEditor
 * attributes sit on the getters of the two colour properties.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.dashboard
{
	[System.ComponentModel.Bindable(true)]
	public class Series : Propertied
	{
		public Series () : base ("Series") { }
		public Series (PropertyCollection properties) : base (properties) { }

	    [System.ComponentModel.Bindable(true)]
	    [resourcebuilder.attribute.ColorEditor]
	    public string Fill ()
	    {
	        return Properties.String ("Fill");
	    }

	    public Series Fill (string color)
	    {
	        Properties.String ("Fill", color);
	        return this;
	    }

	    public string Key ()
	    {
	        return Properties.String ("Key");
	    }

	    public Series Key (string key)
	    {
	        Properties.String ("Key", key);
	        return this;
	    }

	    [System.ComponentModel.Bindable(true)]
	    [resourcebuilder.attribute.ColorEditor]
	    public string Stroke ()
	    {
	        return Properties.String ("Stroke");
	    }

	    public Series Stroke (string color)
	    {
	        Properties.String ("Stroke", color);
	        return this;
	    }
	}
}
