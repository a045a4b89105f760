/*
 * A property-backed options object holding a few string and id values. Each setter writes one
 * value and returns the same object, so options can be built in one chained expression.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
    public class HubEventOptions : Propertied
    {
        public HubEventOptions() : base("HubEventOptions") { }
        public HubEventOptions(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Keys here are inline string literals rather than constants, so a getter and its setter
        /// must use the same spelling to meet. No fallback is given on read.
        /// </summary>
        public string DomainKey() => Properties.String("DomainKey");
        public HubEventOptions DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public long EntityId() => Properties.Long("EntityId");
        public HubEventOptions EntityId(long entityId)
        {
            Properties.Long("EntityId", entityId);
            return this;
        }

        public string EntityDefName() => Properties.String("EntityDefName");
        public HubEventOptions EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        public string HubEventName() => Properties.String("HubEventName");
        public HubEventOptions HubEventName(string hubEventName)
        {
            Properties.String("HubEventName", hubEventName);
            return this;
        }

        public string CompanyPath() => Properties.String("CompanyPath");
        public HubEventOptions CompanyPath(string companyPath)
        {
            Properties.String("CompanyPath", companyPath);
            return this;
        }
    }
}
