/*
 * Typed collection of InvitationTemplate objects. The base receives createInvitationTemplate, so
 * each element it builds from a PropertyCollection is wrapped as an InvitationTemplate.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.onboarding
{
    public class InvitationTemplateCollection : PropertiedCollection<InvitationTemplate>
    {
        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public InvitationTemplateCollection(string name) : base(name, createInvitationTemplate) { }
        public InvitationTemplateCollection(PropertyCollection properties) : base(properties, createInvitationTemplate) { }

        /// <summary>
        /// Factory shared by both constructors; it passes the given properties straight to the
        /// InvitationTemplate constructor.
        /// </summary>
        private static InvitationTemplate createInvitationTemplate(PropertyCollection properties) => new InvitationTemplate(properties);

        #endregion // Constructors
    }
}
