namespace alnevan.galnelio.group
{
    /// <summary>
    /// The kind of a group administrator.
    /// </summary>
    public enum GroupAdminMemberType
    {
        Default
    }
}
