/*
 * Defines an include entry with a name and a label edited through a label editor, together with a
 * collection of such entries. Both values are read and written directly in the entry's properties.
 * The collection passes a private factory to its base that calls PortableViewInclude.Create, so
 * every item it builds from stored properties wraps them in a new PortableViewInclude.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class PortableViewInclude : Propertied
    {
        public PortableViewInclude() : base("PortableViewInclude")
        {
        }

        public PortableViewInclude(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }
        public PortableViewInclude Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String("Label");
        }
        public PortableViewInclude Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        #region Collection Support
        /// <summary>
        /// Static factory that the collection uses to turn a property set into an entry.
        /// </summary>
        public static PortableViewInclude Create(PropertyCollection properties)
        {
            return new PortableViewInclude(properties);
        }
        #endregion
    }

    public class PortableViewIncludeCollection : PropertiedCollection<PortableViewInclude>
    {
        public PortableViewIncludeCollection(string collectionName) : base(collectionName, createPortableViewInclude)
        {
        }

        public PortableViewIncludeCollection(PropertyCollection properties) : base(properties, createPortableViewInclude)
        {
        }

        #region Collection Support
        /// <summary>
        /// Matches the factory shape the base expects: a property set goes in and an entry comes
        /// out.
        /// </summary>
        private static PortableViewInclude createPortableViewInclude(PropertyCollection properties)
        {
            return PortableViewInclude.Create(properties);
        }
        #endregion
    }
}
