/*
 * Holds the partition settings of a New directive, Path and InRoot, in a property collection named
 * "Partition", with setters that return the object for chaining. It can be built empty, over a
 * given property collection, or from a Partition object. In that last case it wraps a new
 * PropertyCollection built from the Partition's properties.
 */
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class NewEntityPartition : Propertied
    {
        [Bindable( true )]
        [ExpressionEditor]
        public string? Path()
        {
            return Properties.String( "Path" );
        }

        public NewEntityPartition Path( string? path )
        {
            Properties.String( "Path", path );

            return this;
        }

        [Bindable( true )]
        public bool? InRoot()
        {
            return Properties.BoolOrDefault( "InRoot" );
        }

        public NewEntityPartition InRoot( bool? inRoot )
        {
            Properties.Bool( "InRoot", inRoot );

            return this;
        }

        /// <summary>
        /// Propertied constructor called by PropertyCollectible to provide instance of class.
        /// </summary>
        public NewEntityPartition() 
            : base( "Partition" )
        {
        }

        /// <summary>
        /// Chains to the PropertyCollection constructor, passing a new collection built from the
        /// given partition's Properties.
        /// </summary>
        public NewEntityPartition( Partition partition ) 
            : this( new PropertyCollection( partition.Properties ) )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to provide instance of class.
        /// </summary>
        /// <param name="properties"></param>
        public NewEntityPartition( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}
