/*
 * Defines a named region holding an ordered collection of visuals, and a collection of such
 * regions. When loaded from stored properties, a region hands VisualFactory.Create to its base to
 * build its visuals, and the region collection wraps each child collection in a ContentRegion.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ContentRegion : PropertiedCollection< Visual >
    {
        private static class Names
        {
            public const string ContentRegion = "ContentRegion";
            public const string Name = "Name";
        }

        [Bindable( true )]
        public string Name()
        {
            return Properties.String( Names.Name );
        }

        public ContentRegion Name( string name )
        {
            Properties.String( Names.Name, name );
            return this;
        }

        /// <summary>
        /// Passes only the name, with no item factory, unlike the constructor that loads stored
        /// properties.
        /// </summary>
        public ContentRegion() : base( Names.ContentRegion )
        {
        }

        public ContentRegion( PropertyCollection properties ) : base( properties, VisualFactory.Create )
        {
        }
    }

    public class ContentRegionCollection : PropertiedCollection< ContentRegion >
    {
        public ContentRegionCollection( string name ) : base( name, createContentRegion )
        {
        }

        public ContentRegionCollection( PropertyCollection properties ) : base( properties, createContentRegion )
        {
        }

        /// <summary>
        /// Item factory for the collection: each stored child property collection becomes a
        /// ContentRegion, whose constructor hands VisualFactory.Create to its base.
        /// </summary>
        private static ContentRegion createContentRegion( PropertyCollection properties )
        {
            return new ContentRegion( properties );
        }
    }
}
