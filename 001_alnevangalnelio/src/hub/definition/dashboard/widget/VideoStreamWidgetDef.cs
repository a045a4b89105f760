/*
 * A video stream widget stored as "VideoStream", adding a URL and a provider string. Both setters
 * return the widget for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
    public class VideoStreamWidgetDef : WidgetDef
	{
		public VideoStreamWidgetDef () : base ("VideoStream") { }
		public VideoStreamWidgetDef (PropertyCollection properties) : base (properties) { }

	    public string Url ()
	    {
	        return Properties.String ("Url");
	    }

	    public VideoStreamWidgetDef Url (string url)
	    {
	        Properties.String ("Url", url);
	        return this;
	    }

	    public string Provider ()
	    {
	        return Properties.String ("Provider");
	    }

	    public VideoStreamWidgetDef Provider (string provider)
	    {
	        Properties.String ("Provider", provider);
	        return this;
	    }
    }
}
