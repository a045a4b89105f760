/*
 * Defines the abstract save definition, with a mode string and a lazily created directive list
 * under a Directives child. Directive creates the list on first use, and onPropertiesSet rebinds
 * it to an existing child. Directives() returns an empty sequence while the list is null. Create
 * recognises only the Update name, and HubDefSaveCollection supplies it as its factory; HubDefStep
 * keeps its saves in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                  Auto-Generated  HubDefSave             //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefSave : Propertied
    {
        private HubDefDirectiveCollection _directives;

        public HubDefSave(string name) : base(name) { }
        public HubDefSave(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Unlike the mode accessors on functions, steps and event handlers, this returns the
        /// stored text as it is, without parsing it into UpdateMode.
        /// </summary>
        public String Mode()
        {
            return Properties.String("Mode");
        }
        public HubDefSave Mode(String mode)
        {
            Properties.String("Mode", mode);
            return this;
        }

        public IEnumerable<HubDefDirective> Directives()
        {
            return _directives ?? Enumerable.Empty<HubDefDirective>();
        }
        public HubDefSave Directive(HubDefDirective directive) 
        {
            // Properties.New(Names.Directives) runs once, on the first directive added.
            if(_directives == null) { _directives = new HubDefDirectiveCollection(Properties.New(Names.Directives)); }
            _directives.Add(directive);
            return this; 
        }
        protected override void onPropertiesSet()
        {
            var props = Properties.Properties(Names.Directives);
            if (props != null)
            {
                _directives = new HubDefDirectiveCollection(props);
            }
        }
        public static HubDefSave Create(PropertyCollection properties)
        {
            // Names built from the Add or Remove constants yield null here.
            switch(properties.PropertyName)
            {
                case Update.Names.Update: return new UpdateHubDefSave(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string Directives = "Directives";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefSaveCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefSaveCollection : PropertiedCollection<HubDefSave>
    {
        public HubDefSaveCollection(String collectionName) 
        : base(collectionName, HubDefSave.Create) { }
        public HubDefSaveCollection(PropertyCollection properties) 
        : base(properties, HubDefSave.Create) { }
    }
}
