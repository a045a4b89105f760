/*
 * One revision of an app as the service returns it, read by the client's revision and
 * common-ancestor queries. SourceRevision and PublishRequest are nullable, so a missing value
 * stays null rather than zero.
 */
using AppRepository.Common;
using System;

namespace AppRepository.Client.Model
{    
    public class AppRevision
    {
        public string AppName { get; set; }
        public string Extends { get; set; }
        public long Revision { get; set; }
        public long? SourceRevision { get; set; }
        public long? PublishRequest { get; set; }
        public string OrganizationName { get; set; }
        public string DevGroupName { get; set; }
        public string Comment { get; set; }
        public string User { get; set; }
        public DateTime CreatedTimestamp { get; set; }

        public AppRevision()
        {

        }
    }
}
