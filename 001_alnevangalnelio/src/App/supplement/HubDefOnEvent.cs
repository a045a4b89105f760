/*
 * Defines the abstract event handler, with an event name, an update mode and a lazily created list
 * of directives under a Directives child. Directive builds the list on first use, and
 * onPropertiesSet rebinds it to an existing child. Directives() returns an empty sequence while
 * the list is null. Create produces an Add or Update handler by name and returns null otherwise.
 * HubDefOnEventCollection supplies Create as its factory, and HubDefStep holds its handlers in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefOnEvent             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefOnEvent : Propertied
    {
        private HubDefDirectiveCollection _directives;

        public HubDefOnEvent(string name) : base(name) { }
        public HubDefOnEvent(PropertyCollection properties) : base(properties) { }

        public String Event()
        {
            // Event and Mode use string literals; the nested Names class declares only Directives.
            return Properties.String("Event");
        }
        public HubDefOnEvent Event(String onEvent)
        {
            Properties.String("Event", onEvent);
            return this;
        }

        /// <summary>
        /// Parsed through EnumOrNull on read; the setter stores whatever string it is given.
        /// </summary>
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>("Mode");
        }
        public HubDefOnEvent Mode(string mode)
        {
            Properties.String("Mode", mode);
            return this;
        }

        public IEnumerable<HubDefDirective> Directives()
        {
            return _directives ?? Enumerable.Empty<HubDefDirective>();
        }
        public HubDefOnEvent Directive(HubDefDirective directive) 
        {
            if(_directives == null) { _directives = new HubDefDirectiveCollection(Properties.New(Names.Directives)); }
            _directives.Add(directive);
            return this; 
        }
        protected override void onPropertiesSet()
        {
            // A missing Directives child leaves the field unchanged.
            var props = Properties.Properties(Names.Directives);
            if (props != null)
            {
                _directives = new HubDefDirectiveCollection(props);
            }
        }
        public static HubDefOnEvent Create(PropertyCollection properties)
        {
            // There is no Remove case, so an entry named by Remove.Names.Remove yields null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefOnEvent(properties);
                case Update.Names.Update: return new UpdateHubDefOnEvent(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string Directives = "Directives";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefOnEventCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefOnEventCollection : PropertiedCollection<HubDefOnEvent>
    {
        public HubDefOnEventCollection(String collectionName) 
        : base(collectionName, HubDefOnEvent.Create) { }
        public HubDefOnEventCollection(PropertyCollection properties) 
        : base(properties, HubDefOnEvent.Create) { }
    }
}
