using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive that removes a contact, given by a path, from a named group.
    /// </summary>
    [Bindable( true )]
    public class RemoveGroupContactDirective : Directive
    {
        /// <summary>
        /// Public so other code can refer to the same directive type name.
        /// </summary>
        public static class Names
        {
            public const string RemoveGroupContact = "RemoveGroupContact";
        }

        [Bindable( true )]
        public string? GroupName()
        {
            // Null when no group name has been set.
            return Properties.String( "GroupName" );
        }

        public RemoveGroupContactDirective GroupName( string? groupName )
        {
            Properties.String( "GroupName", groupName );
            return this;
        }

        /// <summary>
        /// The contact is chosen through a path editor and stored as a string.
        /// </summary>
        [Bindable( true )]
        [PathEditor]
        public string? ContactPath()
        {
            return Properties.String( "ContactPath" );
        }

        public RemoveGroupContactDirective ContactPath( string? contactPath )
        {
            Properties.String( "ContactPath", contactPath );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public RemoveGroupContactDirective( )
            : base( Names.RemoveGroupContact )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public RemoveGroupContactDirective( PropertyCollection properties )
            : base( properties )
        {
        }
    }
}
