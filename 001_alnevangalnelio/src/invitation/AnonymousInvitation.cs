/*
 * Data for an invitation: its key, name, domain key and code, invitation and template ids, and
 * attached files. The Files list stays null until it is set.
 */
using System.Collections.Generic;
using @file = alnevan.galnelio.file;

namespace alnevan.galnelio.invitation
{
    public class AnonymousInvitation
    {
        public string InvitationKey { get; set; }
        public string Name { get; set; }
        public string DomainKey { get; set; }
        public string DomainCode { get; set; }
        public long DomainInvitationId { get; set; }
        public long InvitationTemplateEntityId { get; set; }
        public List<file.AnonymousFile> Files { get; set; }
    }
}
