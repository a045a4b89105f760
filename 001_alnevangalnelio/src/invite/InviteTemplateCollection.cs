using alnevan.galnelio.property;

namespace alnevan.galnelio.invite
{
    /// <summary>
    /// Collection of invite templates; every item is rebuilt from its property set through
    /// createInviteTemplate.
    /// </summary>
    public class InviteTemplateCollection : PropertiedCollection<InviteTemplate>
    {
        /// <summary>
        /// The name argument is not used; the collection is always named by the constant below.
        /// </summary>
        public InviteTemplateCollection(string name) : base(Names.InviteTemplates, createInviteTemplate)
        {
        }

        public InviteTemplateCollection(PropertyCollection properties) : base(properties, createInviteTemplate)
        {
        }

        private static InviteTemplate createInviteTemplate(PropertyCollection properties)
        {
            return new InviteTemplate(properties);
        }

        private static class Names
        {
            public const string InviteTemplates = "InviteTemplates";
        }
    }
}
