/*
 * A list widget stored as "List", adding one compact-display flag.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class ListWidgetDef : WidgetDef
	{
		public ListWidgetDef () : base ("List") { }
		public ListWidgetDef (PropertyCollection properties) : base (properties) { }

	    public bool IsCompact ()
	    {
	        // Unlike the other flags in these widgets, this one defaults to true when the property
	        // is absent.
	        return Properties.BoolOrDefault ("IsCompact", true).Value;
	    }

	    public ListWidgetDef IsCompact (bool isCompact)
	    {
	        Properties.Bool ("IsCompact", isCompact);
	        return this;
	    }
	}
}
