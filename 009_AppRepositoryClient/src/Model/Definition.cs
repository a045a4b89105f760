/*
 * Metadata for one app definition in a dev group, as listed by GetDefinitions and GetDevGroupApps,
 * without its content. SourceAppRevisionId is nullable; IsGated and HasPendingPublishRequest are
 * flags taken from the service's reply.
 */
using AppRepository.Common;
using System;

namespace AppRepository.Client.Model
{
    public class Definition
    {
        public string Name { get; set; }
        public string Extends { get; set; }
        public string DevGroupOrganization { get; set; }
        public string DevGroup { get; set; }
        public string ReleaseName { get; set; }
        public long CurrentAppRevisionId { get; set; }
        public long ?SourceAppRevisionId { get; set; }
        public DateTime LastPublishedTimestamp { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }
        public string LastModifiedBy { get; set; }
        public bool IsGated { get; set; }
        public bool HasPendingPublishRequest { get; set; }
    }
}
