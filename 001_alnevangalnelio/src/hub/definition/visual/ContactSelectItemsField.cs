/*
 * Describes a contact select column inside an items field, carrying a company path and two user
 * kind flags. It uses the same property keys and the same base name as ContactSelect, so these
 * three settings are stored under identical keys in both. The other ContactSelect options are
 * absent here.
 */
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ContactSelectItemsField : ItemsField< ContactSelectItemsField >
    {
        private static class Names
        {
            public const string ContactSelect = "ContactSelect";
            public const string CompanyPath = "CompanyPath";
            public const string AlnevanUser = "AlnevanUser";
            public const string DomainUser = "DomainUser";
        }

        [Bindable( true )]
        [PathEditor( "alnevan_CompanyManager.alnevan_Company", (System.Type)null )]
        public string CompanyPath()
        {
            return Properties.String( Names.CompanyPath );
        }

        public ContactSelectItemsField CompanyPath( string path )
        {
            Properties.String( Names.CompanyPath, path );
            return this;
        }

        [Bindable( true )]
        public bool AlnevanUser()
        {
            // Unset or null reads as false because of the comparison with true; DomainUser reads
            // the same way.
            return Properties.BoolOrDefault( Names.AlnevanUser, false ) == true;
        }

        public ContactSelectItemsField AlnevanUser( bool alnevanUser )
        {
            Properties.Bool( Names.AlnevanUser, alnevanUser );
            return this;
        }

        [Bindable( true )]
        public bool DomainUser()
        {
            return Properties.BoolOrDefault( Names.DomainUser, false ) == true;
        }

        public ContactSelectItemsField DomainUser( bool domainUser )
        {
            Properties.Bool( Names.DomainUser, domainUser );
            return this;
        }

        /// <summary>
        /// Passes "ContactSelect", the same name the full ContactSelect field passes to its base.
        /// </summary>
        public ContactSelectItemsField() : base( Names.ContactSelect )
        {
        }

        public ContactSelectItemsField( PropertyCollection properties ) : base( properties )
        {
        }
    }
}
