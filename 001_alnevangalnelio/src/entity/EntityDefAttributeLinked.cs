/*
 * Keeps the linked-attribute options as named entries in the inherited property collection and
 * exposes each one through an overloaded pair: the parameterless method reads the value, and the
 * one-argument method stores it and returns the same instance so calls can be chained. The two
 * bool options read back as null when they were never set.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class EntityDefAttributeLinked : Propertied
    {
        /// <summary>
        /// Each getter and setter pair must use the same key, because the value lives only in
        /// Properties under that string.
        /// </summary>
        public static class Names
        {
            public const string DeactivateWithEntity = "DeactivateWithEntity";
            public const string RemoveChildPaths = "RemoveChildPaths";
            public const string DeactivateOnUnlink = "DeactivateOnUnlink";
        }

        public bool? DeactivateWithEntity()
        {
            return Properties.BoolOrDefault(Names.DeactivateWithEntity, null);
        }

        public EntityDefAttributeLinked DeactivateWithEntity(bool? deactivateWithLink)
        {
            Properties.Bool(Names.DeactivateWithEntity, deactivateWithLink);
            return this;
        }

        public string RemoveChildPaths()
        {
            return Properties.String(Names.RemoveChildPaths);
        }

        public EntityDefAttributeLinked RemoveChildPaths(string childPaths)
        {
            Properties.String(Names.RemoveChildPaths, childPaths);
            return this;
        }

        public bool? DeactivateOnUnlink()
        {
            return Properties.BoolOrDefault(Names.DeactivateOnUnlink, null);
        }

        public EntityDefAttributeLinked DeactivateOnUnlink(bool? deactivateOnUnlink)
        {
            Properties.Bool(Names.DeactivateOnUnlink, deactivateOnUnlink);
            return this;
        }

        public EntityDefAttributeLinked(string name) : base(name)
        {
        }

        public EntityDefAttributeLinked(PropertyCollection properties) : base(properties)
        {
        }
    }
}
