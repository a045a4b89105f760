/*
 * Describes a contact picker query field: whether people can be added, a selection mode, a company
 * path, a groups path, and flags for which kinds of user are included. Each option is a value in
 * the inherited property collection under its Names key, read by a getter and written by a fluent
 * setter that returns the instance. Plain bool options read as false when unset. The nullable ones
 * read as null, so an unset value can be told apart from one set to false.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ContactSelect : QueryField< ContactSelect >, IAppPartReference, IPropertied
    {
        private static class Names
        {
            public const string ContactSelect = "ContactSelect";
            public const string AddPersonEnabled = "AddPersonEnabled";
            public const string SelectionMode = "SelectionMode";
            public const string CompanyPath = "CompanyPath";
            public const string Groups = "Groups";
            public const string AlnevanUser = "AlnevanUser";
            public const string DomainUser = "DomainUser";
            public const string ExternalOnly = "ExternalOnly";
            public const string ProjectDirectoryContactsAvailable = "ProjectDirectoryContactsAvailable";
            public const string CompanyRequired = "CompanyRequired";
        }

        public override string Type { get { return Names.ContactSelect; } }

        [Bindable( true )]
        public bool AddPersonEnabled()
        {
            // BoolOrDefault yields a nullable bool; comparing it with true turns both unset and
            // null into false, so the result is a plain bool.
            return Properties.BoolOrDefault( Names.AddPersonEnabled, false ) == true;
        }

        public ContactSelect AddPersonEnabled( bool addPersonEnabled )
        {
            Properties.Bool( Names.AddPersonEnabled, addPersonEnabled );
            return this;
        }

        [Bindable( true )]
        public SelectionMode SelectionMode()
        {
            // Falls back to SelectionMode.Default when unset. The enum is named through its full
            // namespace because inside this class the simple name SelectionMode resolves to the
            // method of that name.
            return Properties.EnumOrDefault< SelectionMode >( Names.SelectionMode, alnevan.galnelio.hub.definition.visual.SelectionMode.Default );
        }

        public ContactSelect SelectionMode( SelectionMode selectionMode )
        {
            Properties.Enum< SelectionMode >( Names.SelectionMode, selectionMode );
            return this;
        }

        [Bindable( true )]
        [PathEditor( "alnevan_CompanyManager.alnevan_Company", (System.Type)null )]
        public string CompanyPath()
        {
            return Properties.String( Names.CompanyPath );
        }

        public ContactSelect CompanyPath( string path )
        {
            Properties.String( Names.CompanyPath, path );
            return this;
        }

        [Bindable( true )]
        [PathEditor]
        public string Groups()
        {
            return Properties.String( Names.Groups );
        }

        public ContactSelect Groups( string groups )
        {
            Properties.String( Names.Groups, groups );
            return this;
        }

        [Bindable( true )]
        public bool AlnevanUser()
        {
            return Properties.BoolOrDefault( Names.AlnevanUser, false ) == true;
        }

        public ContactSelect AlnevanUser( bool alnevanUser )
        {
            Properties.Bool( Names.AlnevanUser, alnevanUser );
            return this;
        }

        [Bindable( true )]
        public bool DomainUser()
        {
            return Properties.BoolOrDefault( Names.DomainUser, false ) == true;
        }

        public ContactSelect DomainUser( bool domainUser )
        {
            Properties.Bool( Names.DomainUser, domainUser );
            return this;
        }

        [Bindable( true )]
        public bool ExternalOnly()
        {
            return Properties.BoolOrDefault( Names.ExternalOnly, false ) == true;
        }

        public ContactSelect ExternalOnly( bool externalOnly )
        {
            Properties.Bool( Names.ExternalOnly, externalOnly );
            return this;
        }

        [Bindable( true )]
        public bool? ProjectDirectoryContactsAvailable()
        {
            // Null when never set; because the setter takes a plain bool, once written this reads
            // back true or false.
            return Properties.BoolOrDefault( Names.ProjectDirectoryContactsAvailable, default( bool? ) );
        }

        public ContactSelect ProjectDirectoryContactsAvailable( bool hasProjectDirectoryContacts )
        {
            Properties.Bool( Names.ProjectDirectoryContactsAvailable, hasProjectDirectoryContacts );
            return this;
        }

        [Bindable( true )]
        public bool? CompanyRequired()
        {
            // Three states: null when unset, and the setter passes null through as well as true
            // and false.
            return Properties.BoolOrDefault( Names.CompanyRequired, default( bool? ) );
        }

        public ContactSelect CompanyRequired( bool? companyRequired )
        {
            Properties.Bool( Names.CompanyRequired, companyRequired );
            return this;
        }

        /// <summary>
        /// Passes the same name that Type reports.
        /// </summary>
        public ContactSelect() : base( Names.ContactSelect )
        {
        }

        public ContactSelect( PropertyCollection properties ) : base( properties )
        {
        }
    }
}
