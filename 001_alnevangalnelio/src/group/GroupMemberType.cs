namespace alnevan.galnelio.group
{
    /// <summary>
    /// The kind of a group member.
    /// </summary>
    public enum GroupMemberType
    {
        Unknown
    }
}
