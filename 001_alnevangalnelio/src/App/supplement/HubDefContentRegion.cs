/*
 * Models a content region as a set of named properties with a lazily created child list of
 * visuals. The accessors read and write scalar values straight through Properties. The visuals
 * list stays null until the first Visual call, or until onPropertiesSet finds an existing Visuals
 * entry. Visuals() substitutes an empty ordered set, so callers never see null. Create picks the
 * concrete type from the property collection's name, and HubDefContentRegionCollection supplies
 * Create as its factory argument.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated HubDefContentRegion                   //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefContentRegion : Propertied
    {
        /// <summary>
        /// Null until a visual is added or a Visuals entry is found; readers go through Visuals(),
        /// which masks the null.
        /// </summary>
        protected HubDefContentRegionVisualCollection _regionVisuals;

        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public HubDefContentRegion Name(String name )
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public String InheritExisting()
        {
            return Properties.String(Names.InheritExisting);
        }
        public HubDefContentRegion InheritExisting(String inheritExisting)
        {
            Properties.String(Names.InheritExisting, inheritExisting);
            return this;
        }

        /// <summary>
        /// The setter below stores the value as text, but it is read back through EnumOrNull, so
        /// the string is only interpreted as an UpdateMode on read.
        /// </summary>
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>(Names.Mode);
        }
        public HubDefContentRegion Mode(String mode)
        {
            Properties.String(Names.Mode, mode);
            return this;
        }

        public IOrdered<HubDefContentRegionVisual> Visuals()
        {
            return _regionVisuals ?? OrderedHelper<HubDefContentRegionVisual>.Empty;
        }
        public HubDefContentRegion Visual(HubDefContentRegionVisual visual) 
        {
            // Created on first use, so Properties.New(Names.Visuals) is only called once a visual
            // is actually added.
            if(_regionVisuals == null)
            {
                _regionVisuals = new HubDefContentRegionVisualCollection(Properties.New(Names.Visuals));
            }
            _regionVisuals.Add(visual);
            return this;
        }
  

        public HubDefContentRegion(String name) : base(name) { }
        public HubDefContentRegion(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebinds the visuals field to an existing Visuals child; when none exists, the field
        /// keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var prop = this.Properties.Properties(Names.Visuals);
            
            if(prop != null)
            {
                _regionVisuals = new HubDefContentRegionVisualCollection(prop);
            }
        }
 
        public static HubDefContentRegion Create(PropertyCollection properties)
        {
            // Unlike the sibling factories, an unmatched name falls through to a plain
            // HubDefContentRegion rather than null. For example, a collection named by
            // Update.Names.Update yields UpdateHubDefContentRegion, while any other name yields
            // the base type.
            switch(properties.PropertyName)
            {
                case Update.Names.Update: return new UpdateHubDefContentRegion(properties);
                case Add.Names.Add: return new AddHubDefContentRegion(properties);
                case Remove.Names.Remove: return new RemoveHubDefContentRegion(properties);
            }
            return new HubDefContentRegion(properties);
        }


        /// <summary>
        /// The property names this class reads and writes.
        /// </summary>
        public static class Names
        {
            public const string InheritExisting = "InheritExisting";
            public const string Mode = "Mode";
            public const string Name = "Name";
            public const string Visuals = "Visuals";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefContentRegionCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefContentRegionCollection : PropertiedCollection<HubDefContentRegion>
    {
    
        public HubDefContentRegionCollection(String collectionName) 
        : base(collectionName, HubDefContentRegion.Create) { }

        public HubDefContentRegionCollection(PropertyCollection properties) 
        : base(properties, HubDefContentRegion.Create) { }
    }




}
