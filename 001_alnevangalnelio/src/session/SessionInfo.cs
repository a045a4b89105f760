/*
 * Holds basic facts about the current session as built by SessionInfoLoader from the
 * Session.GetInfo reply: a user label and two contact entity ids, each exposed through plain get
 * and set access.
 */
namespace alnevan.galnelio.session
{
    public class SessionInfo
    {
        private string _userLabel;
        private long _communityContactEntityId;
        private long _domainContactEntityId;

        public string UserLabel
        {
            get { return _userLabel; }
            set { _userLabel = value; }
        }

        public long CommunityContactEntityId
        {
            get { return _communityContactEntityId; }
            set { _communityContactEntityId = value; }
        }

        public long DomainContactEntityId
        {
            get { return _domainContactEntityId; }
            set { _domainContactEntityId = value; }
        }
    }
}
