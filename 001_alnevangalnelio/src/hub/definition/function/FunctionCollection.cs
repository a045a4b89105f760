/*
 * Property-backed collection of Function items whose default node name is "Functions". Both
 * constructors give the base the same factory. The factory turns a child node into a Function only
 * when its property name is "Function", and returns null otherwise.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.function
{
    public class FunctionCollection : PropertiedCollection<Function>
    {
        public static class Names
        {
            public const string Functions = "Functions";
        }

        public FunctionCollection() : base("Functions", createFunction )
        {
        }

        public FunctionCollection(PropertyCollection properties) :base(properties, createFunction)
        {
            
        }

        private static Function createFunction(PropertyCollection properties)
        {
            if(properties.PropertyName == Function.Names.Function)
                return new Function(properties);

            return null;
        }
               
    }
}
