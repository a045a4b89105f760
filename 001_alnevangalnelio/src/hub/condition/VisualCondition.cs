/*
 * Condition of type "Visual" exposing Property and Name as bindable strings; it declares no
 * setters, so the values arrive through the PropertyCollection constructor.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    [resourcebuilder.attribute.IsCollection()]
    public class VisualCondition : TypeCondition<VisualCondition>
    {
        [Bindable(true)]
        public string Property()
        {
            return Properties.String(Names.Property);
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        /// <summary>
        /// Passes "Visual" as the type name to the generic TypeCondition base.
        /// </summary>
        public VisualCondition() : base("Visual") { }

        public VisualCondition(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public static readonly string Property = "Property";
            public static readonly string Name = "Name";
        }
    }
}
