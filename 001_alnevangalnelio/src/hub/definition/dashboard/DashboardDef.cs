/*
 * Describes a dashboard as a property-backed object whose id, owner, name, sharing flags,
 * partition and shared groups are stored under fixed keys in its PropertyCollection. Setters
 * return the dashboard so calls can be chained. Widgets are kept in a WidgetDefCollection. That
 * collection is created under a "Widgets" child on the first added widget, or rebuilt from that
 * child when stored properties are loaded.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.dashboard.widget;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dashboard
{
	public class DashboardDef : Propertied
	{
		public DashboardDef () : base ("DashboardDef") { }
		public DashboardDef (PropertyCollection properties)
			:base (properties)
		{ }

	    public long? Id()
	    {
	        // Returns null when no "Id" has been stored, so callers can tell an unsaved dashboard
	        // from one with an id.
	        return Properties.LongOrDefault("Id", null);
	    }

	    public DashboardDef Id (long id)
	    {
	        Properties.Long ("Id", id);
	        return this;
	    }

	    public bool IsShared ()
	    {
	        // Reads false when the flag is absent, so `.Value` never sees a null.
	        return Properties.BoolOrDefault ("IsShared", false).Value;
	    }

	    public DashboardDef IsShared (bool isShared)
	    {
	        Properties.Bool ("IsShared", isShared);
	        return this;
	    }

	    public string Name ()
	    {
	        return Properties.String ("Name");
	    }

	    public DashboardDef Name (string name)
	    {
	        Properties.String ("Name", name);
	        return this;
	    }

	    public long? OwnerId ()
	    {
	        return Properties.LongOrDefault ("OwnerId", null);
	    }

	    public DashboardDef OwnerId (long ownerId)
	    {
	        Properties.Long ("OwnerId", ownerId);
	        return this;
	    }

	    public IEnumerable<long> SharedGroups ()
	    {
            // Group ids are stored as strings and parsed back lazily. A non-numeric entry throws
            // FormatException only when the sequence is enumerated, not here.
            return Properties.Strings("SharedGroups", false)
                .Select(s => 
                    long.Parse(s));
	    }

	    public DashboardDef SharedGroups (IEnumerable<long> sharedGroups)
	    {
	        // Each id is written as its decimal string, e.g. 42 becomes "42", which is the form
	        // the getter parses back.
	        Properties.Strings ("SharedGroups", 
	            sharedGroups.Select(s => s.ToString()),
                false);

	        return this;
	    }

	    /// <summary>
	    /// Stays null until a widget is added or a stored "Widgets" child is loaded. Every member
	    /// below checks for that null.
	    /// </summary>
	    WidgetDefCollection _widgets;
	    public DashboardDef Widget (WidgetDef widget)
	    {
	        createWidgets ();

	        _widgets.Add (widget);

	        return this;
	    }

	    public IOrdered<WidgetDef> Widgets ()
	    {
	        // Hands back the shared empty ordered set rather than null when no widgets exist.
	        return (IOrdered<WidgetDef>) _widgets ?? OrderedHelper<WidgetDef>.Empty;
	    }

	    public DashboardDef RemoveWidget (WidgetDef widget)
	    {
	        _widgets?.Remove (widget);
	        return this;
	    }

	    private void createWidgets()
	    {
	        // Creates the "Widgets" child only once, so repeated Widget calls add to one
	        // collection.
	        if (_widgets == null)
	            _widgets = new WidgetDefCollection(Properties.New("Widgets"));
	    }

        protected override void onPropertiesSet ()
	    {
	        base.onPropertiesSet ();

	        // Rebuilds the wrapper over loaded widget data. When the child is absent, the field
	        // keeps whatever it held before.
	        var widgetsProperties = Properties.Properties("Widgets");
	        if (widgetsProperties != null)
	            _widgets = new WidgetDefCollection (widgetsProperties);
	    }

	    public bool? IsProjectScoped()
        {
            return Properties.BoolOrDefault("IsProjectScoped", null);
        }

	    public DashboardDef IsProjectScoped(bool? isProjectScoped)
	    {
            // Takes a nullable flag and passes null straight through to the store.
            Properties.Bool("IsProjectScoped", isProjectScoped);

            return this;
	    }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", null);
        }

        public DashboardDef PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);

            return this;
        }
    }
}
