/*
 * Builds a SessionInfo from three named children of the given element through the utility helpers;
 * the names are literal strings, so editing the SessionXml constants leaves this unchanged.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.session.loader
{
	using utility;
    public class SessionInfoLoader
    {
        public SessionInfo CreateFromXml(XElement sessionInfoXml)
        {
             return new SessionInfo()
             {
                 UserLabel = sessionInfoXml.GetElementString("UserLabel"),
                 CommunityContactEntityId = sessionInfoXml.GetElementLong("UserCommunityContactEntityId"),
                 DomainContactEntityId = sessionInfoXml.GetElementLong("DomainContactEntityId")
             };
        }
    }
}
