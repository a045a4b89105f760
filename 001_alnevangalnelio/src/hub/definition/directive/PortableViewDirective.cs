using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive that names a portable view through a path-edited string property.
    /// </summary>
    [Bindable(true)]
    public class PortableViewDirective : Directive<PortableViewDirective>
    {
        /// <summary>
        /// Public so other code can use the same type and property keys.
        /// </summary>
        public static class Names
        {
            public const string PortableView = "PortableView";
            public const string PortableViewName = "PortableViewName";
        }

        [Bindable( true )]
        [PathEditor]
        public string? PortableViewName()
        {
            // Null when no view name has been set.
            return Properties.String( Names.PortableViewName );
        }

        public PortableViewDirective PortableViewName( string? value )
        {
            Properties.String( Names.PortableViewName, value );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public PortableViewDirective()
            : base( Names.PortableView )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public PortableViewDirective( PropertyCollection properties )
            : base( properties )
        {
        }
    }
}
