using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// PersistDirective define act of called instance (entity) to save itself to the database.
    /// </summary>
    [Bindable( true )]
    public class PersistDirective : Directive
    {
        /// <summary>
        /// Type name given to the base constructor by the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const string Persist = "Persist";
        }

        /// <summary>
        /// The entities to save, held as one string; null when unset.
        /// </summary>
        public string? Entities()
        {
            return Properties.String( "Entities" );
        }

        /// <summary>
        /// Stores the value unchanged, null included.
        /// </summary>
        public PersistDirective Entities( string? entities )
        {
            Properties.String( "Entities", entities );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public PersistDirective()
            : base( Names.Persist )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public PersistDirective( PropertyCollection properties )
            : base( properties )
        {
        }
    }
}
