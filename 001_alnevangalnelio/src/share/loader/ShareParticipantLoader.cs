/*
 * Converts a ShareParticipant to and from XML: its Type, DomainKey, optional Contact header and
 * CommunityContactId. The contact part is handled by a ContactHeaderLoader that receives this
 * loader's Session.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.contact.loader;

namespace alnevan.galnelio.share.loader
{
    public class ShareParticipantLoader : LoaderBase<ShareParticipant>
    {
        #region Constructor

        public ShareParticipantLoader() : this((SessionInstance)null)
        {
        }

        public ShareParticipantLoader(SessionInstance session) : base("Participant", "Participants", session)
        {
        }

        #endregion

        #region createFromXml

        protected override void createFromXml(XElement shareParticipantXml, ShareParticipant shareParticipant)
        {
            // GetEnum is given ShareParticipantType.Default as its default.
            shareParticipant.Type = shareParticipantXml.GetEnum("Type", ShareParticipantType.Default);
            shareParticipant.DomainKey = shareParticipantXml.GetString("DomainKey");

            XElement contactXml = shareParticipantXml.Element("Contact");
            // Contact is assigned only when a Contact element exists; otherwise the participant
            // keeps its current Contact.
            if (contactXml != null)
            {
                shareParticipant.Contact = new ContactHeaderLoader(Session).CreateFromXml(contactXml);
            }

            // CommunityContactId is read with an explicit default of 0.
            shareParticipant.CommunityContactId = shareParticipantXml.GetLong("CommunityContactId", 0);
        }

        #endregion

        #region createXml

        protected override void createXml(ShareParticipant shareParticipant, XElement shareParticipantXml)
        {
            shareParticipantXml.SetValue("Type", shareParticipant.Type);
            shareParticipantXml.SetValue("DomainKey", shareParticipant.DomainKey);

            // A null Contact writes no element, which createFromXml reads back by leaving Contact
            // unassigned.
            if (shareParticipant.Contact != null)
            {
                shareParticipantXml.Add(new ContactHeaderLoader(Session).CreateXml(shareParticipant.Contact));
            }
            shareParticipantXml.SetValue("CommunityContactId", shareParticipant.CommunityContactId);

        }
        #endregion
    }
}
