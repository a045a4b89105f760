/*
 * Plain data holder for a person record: its id, email address, optional account, shard and domain
 * ids, and last change time.
 */
using System;

namespace alnevan.galnelio.AlnevanPerson
{
    public class AlnevanPersonModel
    {
        public long Id { get; set; }
        public string EmailAddress { get; set; }
        public long? AccountId { get; set; }
        public long? PersonalShardId { get; set; }
        public long? PersonalDomainId { get; set; }
        public DateTime LastModifiedDateTime { get; set; }
    }
}
