/*
 * Stores a Paths string in the inherited property collection under the key "Paths". The setter
 * returns the instance for chaining, and the parameterless constructor names the expression "Sum".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{
    public class Sum : Expression
    {
        public string Paths()
        {
            return Properties.String(Names.Paths);
        }
        public Sum Paths(string paths)
        {
            Properties.String(Names.Paths, paths);
            return this;
        }

        public Sum() : base(Names.Sum) { }
        public Sum(PropertyCollection properties) : base(properties) { }

        private class Names
        {
            public const string Paths = "Paths";
            public const string Sum = "Sum";
        }
    }
}
