using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive that stores an entity name, an entity id and an action as string properties; every
    /// setter returns this so calls can be chained.
    /// </summary>
    [Bindable( true )]
    public class NavigateDirective : Directive
    {
        /// <summary>
        /// The directive type name passed to the base constructor by the parameterless constructor.
        /// </summary>
        public static class Names
        {
            public const string Navigate = "Navigate";
        }

        [Bindable( true )]
        public string? Entity()
        {
            // Returns null when the "Entity" key has never been set.
            return Properties.String( "Entity" );
        }

        /// <summary>
        /// Passing null is allowed and is written through to the property collection as it is.
        /// </summary>
        public NavigateDirective Entity( string? name )
        {
            Properties.String( "Entity", name );
            return this;
        }

        public string? EntityId()
        {
            return Properties.String( "EntityId" );
        }

        public NavigateDirective EntityId( string? entityId )
        {
            Properties.String( "EntityId", entityId );
            return this;
        }

        [Bindable( true )]
        public string? Action()
        {
            return Properties.String( "Action" );
        }

        public NavigateDirective Action( string? action )
        {
            Properties.String( "Action", action );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public NavigateDirective() 
            : base( Names.Navigate )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public NavigateDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}
