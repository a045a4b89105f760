/*
 * A recipient stored under the CC node name, with no settings beyond those of Recipient.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
    public class CCRecipient : Recipient {
        public static class Names {
            public const string CC = "CC";
        }

        public CCRecipient(): base( Names.CC ) {

        }
        
        public CCRecipient(PropertyCollection properties): base( properties ) {

        }


    }
}
