/*
 * A mutable record of the details used to register a company: name, industry role, domain and
 * community keys, primary address, currency, time zone, dev group and shard. The constructor gives
 * it a ready Address so callers can fill address fields at once.
 */
using JetBrains.Annotations;
using alnevan.galnelio.address;

namespace alnevan.galnelio.domain
{
    [PublicAPI]
    public class CompanyRegistration
    {
        private long _id;
        private string _name;
        private string _industryRole;
        private string _domainKey;
        private string _communityKey;
        private Address _primaryAddress;
        private string _currencyCode;

        public long Id {
            get { return _id; }
            set { _id = value; }
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public string IndustryRole {
            get { return _industryRole; }
            set { _industryRole = value; }
        }

        public string DomainKey {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        public string CommunityKey {
            get { return _communityKey; }
            set { _communityKey = value; }
        }

        public Address PrimaryAddress {
            get { return _primaryAddress; }
            set { _primaryAddress = value; }
        }

        public string CurrencyCode {
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }

        /// <summary>
        /// A byte, so only ids from 0 to 255 fit.
        /// </summary>
        public byte TimeZoneId { get; set; }
        public string DevGroup { get; set; }

        public long ShardId { get; set; }

        /// <summary>
        /// ShardId is set to 0, which is already the default for long. PrimaryAddress starts as an
        /// empty Address, so it is non-null after construction, though the setter still accepts
        /// null.
        /// </summary>
        public CompanyRegistration()
        {
            ShardId = 0;
            PrimaryAddress = new Address();
        }
    }
}
