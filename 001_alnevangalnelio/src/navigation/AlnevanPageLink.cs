/*
 * Adds a NavigationPage value to the base link properties, and passes its own collection name to
 * the base so AlnevanLinkCollection rebuilds it as this type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.navigation
{
    public class AlnevanPageLink : AlnevanLink
    {
        public static class Names
        {
            public const string AlnevanPageLink = "AlnevanPageLink";
            public const string NavigationPage = "NavigationPage";
        }
        /// <summary>
        /// Returns 0 when no page has been stored.
        /// </summary>
        public int NavigationPage() { return Properties.IntOrDefault(Names.NavigationPage) ?? 0; }

        /// <summary>
        /// Returns AlnevanLink, so a chain continues only with base members.
        /// </summary>
        public AlnevanLink NavigationPage(int page)
        {
            Properties.Int(Names.NavigationPage, page);
            return this;
        }

        public AlnevanPageLink() : base(Names.AlnevanPageLink) { }

        public AlnevanPageLink(PropertyCollection properties) : base(properties) { }



    }
}
