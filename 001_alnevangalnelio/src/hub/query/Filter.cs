/*
 * Holds a filter's attribute name and its values as string entries in the inherited property
 * collection. Each entry is read and written through a pair of overloads, and each setter returns
 * this so a filter can be built in one chained expression.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class Filter:alnevan.galnelio.property.Propertied
    {
        public Filter() : base(Names.Filter)
        {
            
        }

        /// <summary>
        /// This Names class is public, unlike the private ones in the sibling classes, so callers
        /// can use these property keys directly.
        /// </summary>
        public static class Names
        {
            public const String Filter = "Filter";
            public const String AttributeName = "AttributeName";
            public const String Values = "Values";
        }

        public Filter(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
        {
        }

        
        [Bindable(true)][LabelEditor]
        
        public String AttributeName()
        {
            return this.Properties.String(Names.AttributeName);
        }

        
        public Filter AttributeName(String attributeName)
        {
            this.Properties.String(Names.AttributeName,attributeName);
            return this;
        }

        [Bindable(true)][LabelEditor]
        public String Values()
        {
            // Values is kept as one string, and this class does no splitting or parsing of it.
            return this.Properties.String(Names.Values);
        }

        public Filter Values(String values)
        {
            this.Properties.String(Names.Values, values);
            return this;
        }
    }
}
