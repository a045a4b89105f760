namespace alnevan.galnelio.accessLevel;

/// <summary>
/// ParticipationDef's can be explicitly configured with access level for roles and entities.
/// This enum defines the possible results of that security configuration conflicting.
/// </summary>
public enum AccessLevelIncompatibility
{
    /// <summary>
    /// Compatible is zero, so an unset value reads as no conflict.
    /// </summary>
    Compatible,
    RoleIncompatibility,
    EntityIncompatibility
}
