using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive that holds only a decline flag.
    /// </summary>
    [Bindable( true )]
    public class PartitionMapDirective : Directive
    {
        private static class Names
        {
            public const string PartitionMap = "PartitionMap";
            public const string Decline = "Decline";
        }

        [Bindable( true )]
        public bool Decline()
        {
            // Falls back to false when the key is missing, so the null-forgiving Value read always
            // has a value.
            return Properties.BoolOrDefault( Names.Decline, false )!.Value;
        }

        /// <summary>
        /// Writes the flag explicitly even when it is false, so the key is then present.
        /// </summary>
        public PartitionMapDirective Decline( bool declined )
        {
            Properties.Bool( Names.Decline, declined );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public PartitionMapDirective() 
            : base( Names.PartitionMap )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public PartitionMapDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}
