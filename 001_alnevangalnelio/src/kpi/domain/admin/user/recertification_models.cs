/*
 * Request and response shapes for user recertification. The three plain classes use settable
 * fields: one starts a run, one reports the last run date, and one overrides a user's status.
 * UserRecertificationInfo stores its values in a PropertyCollection instead. It exposes each value
 * as a getter and a same-named setter that writes the key and returns this, so setters chain.
 */
namespace alnevan.galnelio.kpi.domain.admin.user;

using System;
using alnevan.galnelio.hub.entity;
using System.Numerics;
using alnevan.galnelio.property;

/// <summary>
/// Posted by InitiateRecertification with the task send time, the account removal time, the
/// reminder settings and the approving authority contact.
/// </summary>
public class IntiateRecertificationRequest
{
    public DateTime? SendTaskDateTime { get; set; }

    public DateTime? RemoveAccountsDateTime { get; set; }

    /// <summary>
    /// Reminder days are kept as one string rather than a number or list, and no parsing of it
    /// happens here.
    /// </summary>
    public string ReminderDays { get; set; }

    public bool SendReminder { get; set; }

    public long ApprovingAuthorityContactId { get; set; }
}

/// <summary>
/// Returned by CurrentRecertification and, wrapped in kpiResult, by InitiateRecertification.
/// </summary>
public class CurrentRecertificationInfo
{
    public DateTime? LastRecertificationDate { get; set; }
}

/// <summary>
/// Posted by kpiUserAdminClient.Override for one user.
/// </summary>
public class OverrideRequest
{
    public DateTime? RecertificationDatetime { get; set; }

    public string RecertificationOverriddenBy { get; set; }
}

/// <summary>
/// Each getter and its setter must use the same property key string, or values written by the
/// setter are not read back.
/// </summary>
public class UserRecertificationInfo : Propertied
{
    public UserRecertificationInfo() : base("UserRecertificationInfo")
    {
    }

    public UserRecertificationInfo(PropertyCollection propertyCollection) : base(propertyCollection)
    {
    }

    public bool? RecertificationEnabled() => Properties.BoolOrDefault("RecertificationEnabled");

    public UserRecertificationInfo RecertificationEnabled(bool? recertificationEnabled)
    {
        Properties.Bool("RecertificationEnabled", recertificationEnabled);
        return this;
    }

    public DateTime? LastEndUserCertificationDateTime() => Properties.DateTimeOrDefault("LastEndUserCertificationDateTime");

    public UserRecertificationInfo LastEndUserCertificationDateTime(DateTime? lastEndUserCertificationDateTime)
    {
        Properties.DateTime("LastEndUserCertificationDateTime",  lastEndUserCertificationDateTime);
        return this;
    }

    public DateTime? LastApprovalCertificationDateTime() => Properties.DateTimeOrDefault("LastApprovalCertificationDateTime");

    public UserRecertificationInfo LastApprovalCertificationDateTime(DateTime? lastApprovalCertificationDateTime)
    {
        Properties.DateTime("LastApprovalCertificationDateTime", lastApprovalCertificationDateTime);
        return this;
    }

    public string RecertificationStatus() => Properties.String("RecertificationStatus");

    public UserRecertificationInfo RecertificationStatus(string recertificationStatus)
    {
        Properties.String("RecertificationStatus", recertificationStatus);
        return this;
    }

    public string RecertificationApproverResponse() => Properties.String("RecertificationApproverResponse");

    public UserRecertificationInfo RecertificationApproverResponse(string recertificationApproverResponse)
    {
        Properties.String("RecertificationApproverResponse", recertificationApproverResponse);
        return this;
    }

    public string RecertificationEndUserResponse() => Properties.String("RecertificationEndUserResponse");

    public UserRecertificationInfo RecertificationEndUserResponse(string recertificationEndUserResponse)
    {
        Properties.String("RecertificationEndUserResponse", recertificationEndUserResponse);
        return this;
    }

    public string RecertificationOverriddenBy() => Properties.String("RecertificationOverriddenBy");

    public UserRecertificationInfo RecertificationOverriddenBy(string recertificationOverriddenBy)
    {
        Properties.String("RecertificationOverriddenBy", recertificationOverriddenBy);
        return this;
    }

    public DateTime? LastRecertificationDateTime() => Properties.DateTimeOrDefault("LastRecertificationDateTime");

    public UserRecertificationInfo LastRecertificationDateTime(DateTime? lastRecertificationDateTime)
    {
        Properties.DateTime("LastRecertificationDateTime", lastRecertificationDateTime);
        return this;
    }

    /// <summary>
    /// Entity data uses two keys, one for strings and one for a pack, which are read and written as
    /// a pair. Changing either key in only the getter or only the setter breaks round trips.
    /// </summary>
    public EntityData[] ApproverEntityDatas() => Properties.EntityDatas("ApproverEntityDatasStrings", "ApproverEntityDatasPack");

    public UserRecertificationInfo ApproverEntityDatas(EntityData[] approverEntityDatas)
    {
        Properties.EntityDatas("ApproverEntityDatasStrings", "ApproverEntityDatasPack", approverEntityDatas);
        return this;
    }
}
