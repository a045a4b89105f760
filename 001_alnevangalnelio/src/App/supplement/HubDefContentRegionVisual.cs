/*
 * Defines the abstract visual entry of a content region and its collection. Create maps a property
 * collection's name onto the Add, Update or Remove visual subclass and returns null for any other
 * name. HubDefContentRegionVisualCollection supplies that factory to its base.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                   Auto-Generated  HubDefContentRegionVisual               //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefContentRegionVisual : Propertied
    { 

        public HubDefContentRegionVisual(String name) : base(name) { }
        public HubDefContentRegionVisual(PropertyCollection properties) : base(properties) { }

        public String Name()
        {
            return Properties.String(Names.Name);
        }
        /// <summary>
        /// Returns this so the setter can be chained with other calls on the same visual.
        /// </summary>
        public HubDefContentRegionVisual Name(String name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        public static HubDefContentRegionVisual Create(PropertyCollection properties)
        {
            // Dispatch is on PropertyName only and no other property is consulted, so an entry
            // named anything other than the three constants comes back as null.
            switch(properties.PropertyName)
            {
                case Add.Names.Add: return new AddHubDefContentRegionVisual(properties);
                case Update.Names.Update: return new UpdateHubDefContentRegionVisual(properties);
                case Remove.Names.Remove: return new RemoveHubDefContentRegionVisual(properties);
            }
            return null;
        }

        /// <summary>
        /// The property names this class reads and writes.
        /// </summary>
        public static class Names
        {
            public const string Name = "Name";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                Generated  HubDefContentRegionVisualCollection            //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefContentRegionVisualCollection : PropertiedCollection<HubDefContentRegionVisual>
    {
        /// <summary>
        /// Both constructors pass the same factory; they differ only in whether the backing
        /// collection is named here or supplied already built.
        /// </summary>
        public HubDefContentRegionVisualCollection(String collectionName) 
        : base(collectionName, HubDefContentRegionVisual.Create) { }
        public HubDefContentRegionVisualCollection(PropertyCollection properties) 
        : base(properties, HubDefContentRegionVisual.Create) { }
    }
}
