/*
 * Ordered collection of Start items that also stores a GroupName value on its own Properties. The
 * base class calls createStart to wrap each child PropertyCollection as a Start.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class StartCollection : PropertiedCollection<Start>
    {
        [Bindable(true)]
        public string? GroupName()
        {
            return Properties.String(Names.GroupName);
        }

        public StartCollection GroupName(string? groupName)
        {
            Properties.String(Names.GroupName, groupName);
            return this;
        }

        public StartCollection(string name)
            : base(name, createStart)
        { }

        public StartCollection(PropertyCollection properties)
            : base(properties, createStart)
        {
        }

        private static Start createStart(PropertyCollection properties)
        {
            return new Start(properties);
        }

        /// <summary>
        /// Protected, so derived collections can use the same GroupName key.
        /// </summary>
        protected static class Names
        {
            public const string GroupName = "GroupName";
        }

    }
}
