/*
 * Typed collection of Token items; both constructors hand the base class createToken, a factory
 * that wraps a property collection in a Token.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.entity
{
    public class TokenCollection : PropertiedCollection<Token>
    {
        public TokenCollection(string name)
            : base(name, createToken)
        {
        }

        public TokenCollection(PropertyCollection properties)
            : base(properties, createToken)
        {
        }

        private static Token createToken(PropertyCollection properties)
        {
            return new Token(properties);
        }
    }
}
