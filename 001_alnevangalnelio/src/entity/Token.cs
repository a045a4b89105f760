/*
 * A named token with an Expand flag, both stored in a property collection; Expand reads false
 * until it is set, and each setter returns the token so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class Token : Propertied
    {
        public Token() : base("Token")
        {
        }

        public Token(PropertyCollection properties) : base(properties)
        {

        }

        public string Name() 
        {
            return this.Properties.String("Name");
        }

        public Token Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        public bool Expand()
        {
            return this.Properties.BoolOrDefault("Expand", false).Value;
        }

        public Token Expand(bool expand)
        {
            this.Properties.Bool("Expand", expand);
            return this;
        }
    }
}
