/*
 * Wraps a property collection as a group with Id, Name and Label values. Each setter writes into
 * Properties and returns the same object, so calls can be chained, as in new
 * GroupPropertied().Name(n).Label(l).
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.group
{
    public class GroupPropertied : Propertied
    {
        #region Names
        private static class Names
        {
            public const string Group 		    = "Group";
        }
        #endregion

        #region Method
        /// <summary>
        /// Passing null as the default makes Id read as null when the collection holds no value for
        /// it.
        /// </summary>
        public long? Id()                   { return Properties.LongOrDefault("Id", null); }
        public GroupPropertied Id(Int64? id)    { Properties.Long("Id", id); return this; }

        public string Name()                { return Properties.String("Name"); }
        public GroupPropertied Name(String name) { Properties.String("Name", name); return this; }

        public string Label()               { return Properties.String("Label"); }
        public GroupPropertied Label(String label) { Properties.String("Label", label); return this; }
        #endregion

        #region Constructor
        /// <summary>
        /// A new instance starts a collection named Group. The other constructor wraps an existing
        /// collection, and Create exposes that constructor as a method reference for
        /// GroupPropertiedCollection.
        /// </summary>
        public GroupPropertied() : 
            base(Names.Group)
        { }

        public GroupPropertied(PropertyCollection properties) : 
            base(properties) 
        { }

        public static GroupPropertied Create(PropertyCollection properties)
        {
            return new GroupPropertied(properties);
        }
        #endregion
    }
}
