/*
 * Maps a Domain object to and from an XML element for the shared LoaderBase machinery, which is
 * built with the names Domain and Domains and an optional session. createFromXml copies child
 * elements into the matching Domain properties. createXml writes the same set of elements back.
 * Both methods must change together whenever a field is added, or the round trip loses data.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.authentication;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
    public class DomainLoader : LoaderBase<Domain>
    {
        /// <summary>
        /// When no session is given, null is passed on to the base.
        /// </summary>
        public DomainLoader() : this(null)
        {
        }

        public DomainLoader(SessionInstance session) : base("Domain", "Domains", session)
        {
        }

        #region Protected

        protected override void createFromXml(XElement domainXml, Domain domain)
        {
            domain.Key = domainXml.GetElementString("Key");
            domain.Label = domainXml.GetElementString("Label");
            domain.ResourceUri = domainXml.GetElementString("ResourceUri");
            domain.Uri = domainXml.GetElementString("Uri");
            domain.ServiceUri = domainXml.GetElementString("ServiceUri");
            // Type and ExternalAuthenticationType are read as enum names. DomainType.Default and
            // ExternalAuthenticationType.None are passed as the fallback values.
            domain.Type = domainXml.GetElementEnum("Type", DomainType.Default);

            domain.Cluster = domainXml.GetElementLong("Cluster");
            domain.Code = domainXml.GetElementString("Code");
            domain.EnableHostServiceLog = domainXml.GetElementBool("EnableHostServiceLog");
            domain.DevGroup = domainXml.GetString("DevGroup");
            domain.AnalyticsEnabled = domainXml.GetElementBool("AnalyticsEnabled");
            domain.ExternalAuthenticationType = domainXml.GetElementEnum("ExternalAuthenticationType",
                ExternalAuthenticationType.None);

            var createdDateTimeString = domainXml.GetElementString("CreatedDateTime");
            // CreatedDateTime is assigned only when the text is present and parses. An empty or
            // unparseable value leaves the Domain's existing CreatedDateTime untouched instead of
            // throwing.
            if (!string.IsNullOrEmpty(createdDateTimeString))
            {
                var createdDateTime = DateTime.MinValue;
                if (DateTime.TryParse(createdDateTimeString, out createdDateTime))
                {
                    domain.CreatedDateTime = createdDateTime;
                }
            }
        }

        protected override void createXml(Domain domain, XElement domainXml)
        {
            domainXml.SetElementValue("Key", domain.Key);
            domainXml.SetElementValue("Label", domain.Label);
            domainXml.SetElementValue("ResourceUri", domain.ResourceUri);
            domainXml.SetElementValue("Uri", domain.Uri);
            domainXml.SetElementValue("ServiceUri", domain.ServiceUri);
            // Written with DateTime.ToString(), which uses the current culture's general format.
            // DateTime.TryParse under the same culture reads that format back.
            domainXml.SetElementValue("CreatedDateTime", domain.CreatedDateTime.ToString());
            domainXml.SetElementValue("Type", domain.Type.ToString());

            domainXml.SetElementValue("Cluster", domain.Cluster);
            domainXml.SetElementValue("Code", domain.Code);
            domainXml.SetElementValue("EnableHostServiceLog", domain.EnableHostServiceLog);
            domainXml.SetElementValue("DevGroup", domain.DevGroup);
            domainXml.SetElementValue("AnalyticsEnabled", domain.AnalyticsEnabled);
            domainXml.SetElementValue("ExternalAuthenticationType", domain.ExternalAuthenticationType);
        }

        #endregion
    }
}
