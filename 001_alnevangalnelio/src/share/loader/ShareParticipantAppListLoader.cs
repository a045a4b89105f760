/*
 * Converts a ShareParticipantAppList, which pairs an AppList with a Share, to and from XML by
 * handing each half to AppListLoader and ShareLoader. Reading always fills both halves and puts an
 * empty object in place of a missing element. Writing skips a null half, so a null AppList or
 * Share comes back as an empty one after a round trip.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.applist;
using alnevan.galnelio.applist.loader;

namespace alnevan.galnelio.share.loader
{
    public class ShareParticipantAppListLoader : LoaderBase<ShareParticipantAppList>
    {
        #region Constructor

        public ShareParticipantAppListLoader() : this((SessionInstance)null)
        {
        }

        public ShareParticipantAppListLoader(SessionInstance session) : base("ShareParticipantAppList", "ShareParticipantAppLists", session)
        {
        }

        #endregion

        #region createFromXml

        protected override void createFromXml(XElement shareParticipantAppListXml, ShareParticipantAppList shareParticipantAppList)
        {
            XElement appListXml = shareParticipantAppListXml.Element("AppList");
            // The nested loaders are created without a session, whatever session this loader was
            // given.
            shareParticipantAppList.AppList = appListXml != null ? (new AppListLoader()).CreateFromXml(appListXml) : new AppList();

            XElement shareXml = shareParticipantAppListXml.Element("Share");
            shareParticipantAppList.Share = shareXml != null ? (new ShareLoader()).CreateFromXml(shareXml) : new Share();
        }

        #endregion

        #region createXml

        protected override void createXml(ShareParticipantAppList shareParticipantAppList, XElement shareParticipantAppListXml)
        {
            if (shareParticipantAppList.AppList != null)
            {
                shareParticipantAppListXml.Add(new AppListLoader().CreateXml(shareParticipantAppList.AppList));
            }

            if (shareParticipantAppList.Share != null)
            {
                shareParticipantAppListXml.Add(new ShareLoader().CreateXml(shareParticipantAppList.Share));
            }
        }
        #endregion
    }
}
