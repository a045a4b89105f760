/*
 * Defines two data-link definitions that keep all their settings in the inherited property
 * collection. AddDataLink only fixes its node name, while AttributeDataLink adds From and To path
 * settings with chaining setters. Each class has a parameterless constructor that names a new node
 * and one that wraps an existing property collection when a definition is loaded.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable( true )]
    public class AddDataLink : MathDataLink
    {
        public AddDataLink()
            : base( Names.Add )
        {

        }

        public AddDataLink( PropertyCollection properties )
            : base( properties )
        {
        }

        protected static new class Names
        {
            public const String Add = "Add";
        }
    }

    [Bindable( true )]
    public class AttributeDataLink : DataLink
    {
        #region To

        /// <summary> 
        /// Gets a path into which the data should be copied
        /// </summary>    
        [Bindable( true )]
        [PathEditor]
        public String To()
        {
            return Properties.String( Names.To );
        }

        /// <summary>
        /// Stores the value under "To" and returns the same instance, so calls can be chained like
        /// link.From(a).To(b).
        /// </summary>
        public AttributeDataLink To( String to )
        {
            Properties.String( Names.To, to );
            return this;
        }
        #endregion

        #region From

        /// <summary>
        /// Gets a path from which the data should be copied
        /// </summary>
        [Bindable( true )]
        [PathEditor]
        public String From()
        {
            return Properties.String( Names.From );
        }

        public AttributeDataLink From( String value )
        {
            Properties.String( Names.From, value );
            return this;
        }
        #endregion


        public AttributeDataLink()
            : base( Names.Attribute )
        {
        }

        public AttributeDataLink( PropertyCollection properties )
            : base( properties )
        {

        }

        /// <summary>
        /// Hides the inherited Names so that these keys resolve first inside this class.
        /// </summary>
        protected static new class Names
        {
            public const String Attribute = "Attribute";
            public const String From = "From";
            public const String To = "To";
        }

    }
}
