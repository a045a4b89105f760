/*
 * Holds labeling settings for an entity definition: paths for number, subject, description and
 * status, plus an acronym. Each is a plain string under its own key in the property node. Every
 * setter returns the same instance so calls can be chained.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
    [Bindable( BindableSupport.Yes )]
    public class EntityDefLabeling : Propertied
    {

        /// <summary>
        /// Key names for the stored values; Labeling is a node name the constructors do not apply
        /// themselves.
        /// </summary>
        public static class Names
        {
            public const string Labeling = "Labeling";
            public const string NumberPath = "NumberPath";
            public const string SubjectPath = "SubjectPath";
            public const string DescriptionPath = "DescriptionPath";
            public const string StatusPath = "StatusPath";
            public const string Acronym = "Acronym";
        }
        
        /// <summary>
        /// There is no parameterless constructor, so the caller must give the node name.
        /// </summary>
        public EntityDefLabeling( string name ):base( name ) 
        {
        }

        public EntityDefLabeling( PropertyCollection properties ):base( properties )
        {
        }

        /// <summary>
        /// The PathEditor attribute marks each path property for path editing; the value itself is
        /// an unchecked string.
        /// </summary>
        [Bindable( BindableSupport.Yes )]
		[PathEditor]
        public string NumberPath()
        {
            return Properties.String( Names.NumberPath );
        }

        public EntityDefLabeling NumberPath( string path )
        {
            Properties.String( Names.NumberPath, path );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
		[PathEditor]
        public string SubjectPath()
        {
            return Properties.String( Names.SubjectPath );
        }

        public EntityDefLabeling SubjectPath( string path )
        {
            Properties.String( Names.SubjectPath, path );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
		[PathEditor]
        public string DescriptionPath()
        {
            return Properties.String( Names.DescriptionPath );
        }

        public EntityDefLabeling DescriptionPath( string path )
        {
            Properties.String( Names.DescriptionPath, path );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
		[PathEditor]
        public string StatusPath()
        {
            return Properties.String( Names.StatusPath );
        }

        public EntityDefLabeling StatusPath( string path )
        {
            Properties.String( Names.StatusPath, path );

            return this;
        }

        /// <summary>
        /// The acronym is a plain string with no path editor.
        /// </summary>
        [Bindable( BindableSupport.Yes )]
        public string Acronym()
        {
            return Properties.String( Names.Acronym );
        }

        public EntityDefLabeling Acronym( string acronym )
        {
            Properties.String( Names.Acronym, acronym );

            return this;
        }
    }
}
