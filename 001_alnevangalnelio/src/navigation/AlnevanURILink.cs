/*
 * Adds a URI string to the base link properties, under its own collection name so
 * AlnevanLinkCollection rebuilds it as this type.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.navigation
{
    public class AlnevanURILink : AlnevanLink
    {
        public static class Names
        {
            public const string AlnevanURILink = "AlnevanURILink";
            public const string URI = "URI";
        }

        /// <summary>
        /// No default is applied when the value is missing.
        /// </summary>
        public string URI()
        {
            return Properties.String(Names.URI);
        }

        public AlnevanURILink URI(string uri)
        {
            Properties.String(Names.URI, uri);
            return this;
        }

        public AlnevanURILink() : base(Names.AlnevanURILink) { }

        public AlnevanURILink(PropertyCollection properties) : base(properties) { }



    }
}
