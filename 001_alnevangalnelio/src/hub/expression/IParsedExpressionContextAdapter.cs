/*
 * Supplies what a parsed expression resolves against: domain and user identity, partition ids, the
 * account's local time, company records, environment details, query results and file bytes by
 * GUID.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using System;

namespace alnevan.galnelio.hub.expression
{
    public interface IParsedExpressionContextAdapter
    {
        string DomainKey { get; }
        long DomainId { get; }
        string Username { get; }
        /// <summary>
        /// The only writable member here; every other property is read-only.
        /// </summary>
        long DomainPartitionId { get; set; }
        bool IsPartitionHosted { get; }
        long GetContactEntityId();
        EntityData[] Query(Query query);
        DateTime GetCurrentDateTimeForAccount();
        EntityData GetAccountCompanyEntityData();
        EntityData GetDomainCompanyEntityData();
        long GetViewPartitionId();
        long GetViewDomainPartitionId();
        string GetEnvironmentName();
        string GetDomainServiceUri();
        byte[] GetFileContentByGuid(Guid fileGuid);
    }
}
