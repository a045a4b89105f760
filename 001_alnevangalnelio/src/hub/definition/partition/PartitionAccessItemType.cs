namespace alnevan.galnelio.hub.definition.partition;

/// <summary>
/// Access control lists have 2 different item types.
/// Company ACLs need to specify a certain company (Access Control Company).
/// This company can have many access contacts.
/// </summary>
public enum PartitionAccessItemType
{
    /// <summary>
    /// Values are explicit, so the stored numbers stay fixed if members are reordered.
    /// </summary>
    Default = 0,

    Company = 1,

    Contact = 2
}
