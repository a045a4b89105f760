/*
 * Base type for data aspects kept in property collections. Create picks the concrete type from the
 * stored property name; only "AutoSum" is recognised. DataAspectCollection uses Create to build
 * each item.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.entity.aspect
{
    public abstract class DataAspect : Propertied
    {
        public DataAspect(string name) : base(name)
		{
		}
        public DataAspect(PropertyCollection properties) : base(properties)
        {
        }
        public static DataAspect Create(PropertyCollection properties)
        {
            if (properties.PropertyName == AutoSum.Names.AutoSum) { return new AutoSum(properties); }
            // Any property name other than "AutoSum" throws NotSupportedException.
            throw new NotSupportedException();
        }
    }

    public class DataAspectCollection : PropertiedCollection<DataAspect>
    {
        public DataAspectCollection(string name) : base(name, DataAspect.Create)
		{
		}
        public DataAspectCollection(PropertyCollection properties) : base(properties, DataAspect.Create) { }
    }
}
