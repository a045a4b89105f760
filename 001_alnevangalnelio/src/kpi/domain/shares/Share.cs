/*
 * Flat record of one share: its string and numeric ids, app name and label, folder, permission,
 * role and contact labels, copy flag, status, and nullable start and end dates.
 */
using System;

namespace alnevan.galnelio.kpi.domain.shares;

public class Share
{
    public string domainShareId { get; set; }
    public long shareId { get; set; }
    public string appName { get; set; }
    public string appLabel { get; set; }
    public string listFolderLabel { get; set; }
    public string permissionLabel { get; set; }
    public string roleLabel { get; set; }
    public bool allowCopy { get; set; }
    public string invitationContactLabel { get; set; }
    public string status { get; set; }
    public DateTime? dateStarted { get; set; }
    public DateTime? dateEnded { get; set; }
}
