/*
 * Lineage attribute described by a type and a name, with an empty constructor and a copy
 * constructor that takes both values from another instance.
 */
namespace alnevan.galnelio.inflow
{
    public class LineageAttribute
    {
        private LineageAttributeType _type;
        private string _name;

        public LineageAttributeType Type { get { return _type; } set{ _type = value; } }
        public string Name { get { return _name; } set{ _name = value; } }

        public LineageAttribute()
        {
        }

        public LineageAttribute(LineageAttribute lineageAttribute)
        {
            Type = lineageAttribute.Type;
            Name = lineageAttribute.Name;
        }
    }
}
