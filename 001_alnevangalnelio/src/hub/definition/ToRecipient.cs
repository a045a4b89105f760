/*
 * A Recipient whose new instances are rooted under the "To" key; its Names class hides the Names
 * member inherited from Recipient.
 */
using alnevan.galnelio.property;

#nullable enable

namespace alnevan.galnelio.hub.definition
{
    public class ToRecipient : Recipient
    {
        public new static class Names
        {
            public const string To = "To";
        }

        public ToRecipient() : base(Names.To)
        {
        }

        public ToRecipient(PropertyCollection properties) : base(properties)
        {
        }
    }
}
