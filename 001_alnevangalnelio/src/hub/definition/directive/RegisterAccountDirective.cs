/*
 * Describes a "RegisterAccount" directive as four string settings: CompleteEvent,
 * RegisteredResultMessage, Actors and CompanyPath. Each is read and written through the base
 * property bag under the matching key in Names, and the setters return the directive for chaining.
 * There are no cached objects or lifecycle overrides, so the property bag is the directive's whole
 * state.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable( true )]
    public class RegisterAccountDirective : Directive
    {
        /// <summary>
        /// RegisterAccount is the directive name passed to the base constructor, and the other
        /// constants are property keys. Changing a value changes which stored entry is read.
        /// </summary>
        private static class Names
        {
            public const string RegisterAccount = "RegisterAccount";

            public const string CompleteEvent = "CompleteEvent";
            public const string RegisteredResultMessage = "RegisteredResultMessage";
            public const string Actors = "Actors";
            public const string CompanyPath = "CompanyPath";
        }

        [Bindable(true)]
        public string? CompleteEvent()
        {
            return Properties.String( Names.CompleteEvent );
        }

        public RegisterAccountDirective CompleteEvent( string? completeEvent )
        {
            Properties.String( Names.CompleteEvent, completeEvent );
            return this;
        }

        [Bindable( true )]
        [LabelEditor]
        public string? RegisteredResultMessage()
        {
            return Properties.String( Names.RegisteredResultMessage );
        }

        public RegisterAccountDirective RegisteredResultMessage( string? message )
        {
            Properties.String( Names.RegisteredResultMessage, message );
            return this;
        }

        /// <summary>
        /// Actors is stored as a single string, and its editor attribute is given Everyone as the
        /// default actor.
        /// </summary>
        [Bindable( true )]
        [ActorsEditor( ActorsEditorAttribute.DefaultActor.Everyone )]
        public string? Actors()
        {
            return Properties.String( Names.Actors );
        }

        public RegisterAccountDirective Actors( string? actors )
        {
            Properties.String( Names.Actors, actors );
            return this;
        }

        /// <summary>
        /// CompanyPath carries the same actors editor attribute as Actors, also with Everyone as
        /// the default.
        /// </summary>
        [Bindable( true )]
        [ActorsEditor( ActorsEditorAttribute.DefaultActor.Everyone )]
        public string? CompanyPath()
        {
            return Properties.String( Names.CompanyPath );
        }

        public RegisterAccountDirective CompanyPath( string? companyPath )
        {
            Properties.String( Names.CompanyPath, companyPath );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public RegisterAccountDirective() 
            : base( Names.RegisterAccount )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public RegisterAccountDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}
