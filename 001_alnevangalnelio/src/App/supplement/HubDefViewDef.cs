/*
 * Holds a hub view definition change: a name, an InheritExisting string, and ordered lists of
 * visual changes and data-link changes, all kept in the object's property collection. Each list is
 * wrapped lazily. Visuals and DataLinks return an empty ordered list until the first Visual or
 * DataLink call creates the child collection, or until onPropertiesSet wraps a stored child.
 * Setters return this so calls can be chained. Create is the factory that HubDefViewDefCollection
 * uses to build its items.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class HubDefViewDef : Propertied
    {
        /// <summary>
        /// Null until Visual first runs or onPropertiesSet finds a stored "Visuals" child.
        /// </summary>
        private HubDefViewDefVisualCollection _visuals = null;
        /// <summary>
        /// Null until DataLink first runs or onPropertiesSet finds a stored "DataLinks" child.
        /// </summary>
        private HubDefViewDefDataLinkCollection _dataLinks = null;
        public String Name()
        {
            return Properties.String("Name");
        }
        public HubDefViewDef Name(String name)
        {
            Properties.String("Name", name);
            return this;
        }
        public String InheritExisting()
        {
            return Properties.String("InheritExisting");
        }
        public HubDefViewDef InheritExisting(String inheritExisting)
        {
            Properties.String("InheritExisting", inheritExisting);
            return this;
        }
        public IOrdered<HubDefViewDefVisual> Visuals()
        {
            return _visuals ?? OrderedHelper<HubDefViewDefVisual>.Empty;
        }
        public HubDefViewDef Visual(HubDefViewDefVisual visual)
        {
            // Only the first call creates the collection, so three Visual calls give one "Visuals"
            // child holding three items.
            if (_visuals == null)
            {
                _visuals = new HubDefViewDefVisualCollection(Properties.New("Visuals"));
            }
            _visuals.Add(visual);
            return this;
        }
        public IOrdered<HubDefViewDefDataLink> DataLinks()
        {
            return _dataLinks ?? OrderedHelper<HubDefViewDefDataLink>.Empty;
        }
        public HubDefViewDef DataLink(HubDefViewDefDataLink dataLink)
        {
            if (_dataLinks == null)
            {
                _dataLinks = new HubDefViewDefDataLinkCollection(Properties.New("DataLinks"));
            }
            _dataLinks.Add(dataLink);
            return this;
        }
        public HubDefViewDef(String name) : base(name) {}
        public HubDefViewDef(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Wraps stored children when the properties are loaded; a missing child leaves its field
        /// as it was rather than resetting it to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection visuals = Properties.Properties("Visuals");
            if (visuals != null)
            {
                _visuals = new HubDefViewDefVisualCollection(visuals);
            }
            PropertyCollection dataLinks = Properties.Properties("DataLinks");
            if (dataLinks != null)
            {
                _dataLinks = new HubDefViewDefDataLinkCollection(dataLinks);
            }
        }
        /// <summary>
        /// Picks the subclass by exact, case-sensitive name: "Update" and "Add" match, while "add"
        /// or "Remove" fall through to null.
        /// </summary>
        public static HubDefViewDef Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Update":
                    return new UpdateHubDefViewDef(properties);
                case "Add":
                    return new AddHubDefViewDef(properties);
            }
            return null;
        }
    }
}
