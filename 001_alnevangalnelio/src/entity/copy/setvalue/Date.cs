/*
 * A set-value kind named "Date" with a target path and a nullable UseCurrent flag. SetValues
 * rebuilds a stored "Date" child as this type, and both setters return the Date for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.setvalue
{
    [Bindable(true)]
    public class Date : SetValue
    {
        private static class Names
        {
            public const string Date = "Date";
            public const string UseCurrent = "UseCurrent";
        }

        public Date Path(string path)
        {
            // Writes the base class's "Path" key so the inherited Path() getter reads this value.
            Properties.String(SetValue.Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public bool? UseCurrent()
        {
            return Properties.BoolOrDefault(Names.UseCurrent);
        }
        public Date UseCurrent(bool? useCurrent)
        {
            Properties.Bool(Names.UseCurrent, useCurrent);
            return this;
        }

        public Date() : base(Names.Date) 
		{
		}
        public Date(PropertyCollection properties) : base(properties)
        {
        }
    }
}
