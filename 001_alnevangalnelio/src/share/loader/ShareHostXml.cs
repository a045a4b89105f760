/*
 * XML names for share hosts: Host and Hosts, a type, a contact, and a domain key.
 */
namespace alnevan.galnelio.share.loader
{
    public static class ShareHostXml
    {
        public const string Host = "Host";
        public const string Hosts = "Hosts";
        public const string Type = "Type";
        public const string Contact = "Contact";
        public const string DomainKey = "DomainKey";
    }
}
