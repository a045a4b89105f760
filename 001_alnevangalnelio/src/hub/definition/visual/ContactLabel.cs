/*
 * Describes a label that shows a contact reached through a path, with a caption, an optional view
 * flag and localisation of the caption. Values are stored in the inherited property collection.
 * Applying a data tag takes the caption from the tag, or, when no tag object is given, builds a
 * placeholder caption from the tag name.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable( true )]
    public class ContactLabel : Visual< ContactLabel >, ILabeled, IPathed
    {
        private static class Names
        {
            public const string ContactLabel = "ContactLabel";
            public const string Label = "Label";
            public const string Path = "Path";
            public const string CanView = "CanView";
        }

        public override string Type { get { return Names.ContactLabel; } }

        [Bindable( true )]
        [LabelEditor]
        public string Label()
        {
            return Properties.String( Names.Label );
        }

        public ContactLabel Label( string label )
        {
            Properties.String( Names.Label, label );
            return this;
        }

        [Bindable( true )]
        [PathEditor]
        public string Path()
        {
            return Properties.String( Names.Path );
        }

        public ContactLabel Path( string path )
        {
            Properties.String( Names.Path, path );
            return this;
        }

        /// <summary>
        /// Void form of the fluent Path( ... ) setter; it stores the same value.
        /// </summary>
        public void SetPath( string path )
        {
            Path( path );
        }

        [Bindable( true )]
        public bool? CanView()
        {
            // Returns null when CanView was never set, so callers can tell an unset value apart
            // from an explicit false.
            return Properties.BoolOrDefault( Names.CanView, default( bool? ) );
        }

        public ContactLabel CanView( bool? canView )
        {
            Properties.Bool( Names.CanView, canView );
            return this;
        }

        public ContactLabel() : base( Names.ContactLabel )
        {
        }

        public ContactLabel( PropertyCollection properties ) : base( properties )
        {
        }

        public override void ApplyDataTag( DataTag dataTag )
        {
            base.ApplyDataTag( dataTag );
            // A supplied tag wins and overwrites any caption already set.
            if( dataTag != null )
            {
                Label( dataTag.Label );
            }
            else if( string.IsNullOrEmpty( Label() ) && !string.IsNullOrEmpty( DataTag() ) )
            {
                // Without a tag object, an empty caption falls back to the tag name in braces;
                // e.g. tag name "Owner" gives "{Owner}". A caption already set is kept.
                Label( "{" + DataTag() + "}" );
            }
        }

        protected override void culturize( Func< string, string > tokenizer )
        {
            base.culturize( tokenizer );
            // Replaces the caption with its tokenized form; the path and CanView stay as stored.
            Label( tokenizer( Label() ) );
        }

        public void Datatize( EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef )
        {
        }
    }
}
