/*
 * Base type for set-value entries that reads a shared "Path" property; the read is bound to a path
 * editor. Subclasses such as Date and Text add chained setters that write the same key.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    public abstract class SetValue : Propertied
    {
        protected static class Names
        {
            public const string Path = "Path";
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public SetValue(string name) : base(name)
		{
		}
        public SetValue(PropertyCollection properties) : base(properties)
        {
        }
    }
}
