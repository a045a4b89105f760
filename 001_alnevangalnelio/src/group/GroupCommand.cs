namespace alnevan.galnelio.group
{
    /// <summary>
    /// The commands of the group feature; the command name is the feature and the member joined by '.'.
    /// </summary>
    public enum GroupCommand
    {
        AddGroupMembers,
        CheckAdminMembership,
        CheckGroup,
        CheckMembership,
        GetGroup,
        GetGroupMembers,
        GetGroups,
        Remove,
        RemoveGroupMembers,
        Save,
        SaveGroupApps,
        SetInherit,
        SetOverride
    }
}
