/*
 * Identifies a domain profile by three parts: a domain key string and two numeric contact entity
 * ids. A key converts to and from a pipe-separated string, where ToString produces exactly the
 * format the string constructor parses. Keys compare by value, so they can serve as dictionary or
 * set keys.
 */
using System;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
    public class DomainProfileKey
    {
        public string DomainKey { get; protected set; }
        public long CommunityContactEntityId { get; protected set; }
        public long DomainContactEntityId { get; protected set; }

        /// <summary>
        /// Copies all three parts, so the new key is independent of the source instance.
        /// </summary>
        public DomainProfileKey(DomainProfileKey domainProfileKey)
        {
            DomainKey = domainProfileKey.DomainKey;
            DomainContactEntityId = domainProfileKey.DomainContactEntityId;
            CommunityContactEntityId = domainProfileKey.CommunityContactEntityId;
        }

        public DomainProfileKey(string domainKey, long domainContactEntityId, long communityContactEntityId)
        {
            DomainKey = domainKey;
            DomainContactEntityId = domainContactEntityId;
            CommunityContactEntityId = communityContactEntityId;
        }

        public DomainProfileKey(string domainProfileKey)
        {
            // A domain key that itself contains a pipe splits into more than three parts and is
            // rejected. For example, "dk|12|34" parses to DomainKey dk with ids 12 and 34.
            var components = domainProfileKey.Split('|');
            if (components.Length != 3)
            {
                throw new ArgumentException("DomainProfileKey Format Incorrect", nameof(domainProfileKey));
            }

            var domainKey = components[0];
            var testDomainContactEntityId = components[1];
            var testCommunityContactEntityId = components[2];
            long domainContactEntityId = 0;
            long communityContactEntityId = 0;

            DomainKey = domainKey;
            // A non-numeric part makes TryParse output 0. So "dk|x|34" yields
            // DomainContactEntityId 0 and CommunityContactEntityId 34, with no exception.
            long.TryParse(testDomainContactEntityId, out domainContactEntityId);
            long.TryParse(testCommunityContactEntityId, out communityContactEntityId);

            DomainContactEntityId = domainContactEntityId;
            CommunityContactEntityId = communityContactEntityId;
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}", DomainKey, DomainContactEntityId, CommunityContactEntityId);
        }

        /// <summary>
        /// Value equality over all three parts. GetHashCode is overridden to match, so equal keys
        /// land in the same hash bucket.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as DomainProfileKey;
            if (null == other)
            {
                return false;
            }

            return DomainKey == other.DomainKey
                   && DomainContactEntityId == other.DomainContactEntityId
                   && CommunityContactEntityId == other.CommunityContactEntityId;
        }

        public override int GetHashCode()
        {
            // A null DomainKey hashes as 0. This matches Equals, which treats two null domain keys
            // as equal.
            return HashCodeHelper.Combine(DomainKey == null ? 0 : DomainKey.GetHashCode(), DomainContactEntityId.GetHashCode(), CommunityContactEntityId.GetHashCode());
        }
    }
}
