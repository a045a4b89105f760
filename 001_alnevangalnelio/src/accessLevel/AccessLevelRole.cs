namespace alnevan.galnelio.accessLevel;
using System;

/// <summary>
/// Defines the roles at an entity that SHOULD have some level of unique access beyond normal role-based permissions.
/// This also requires the ParticipationDef to be configured with the appropriate EntityAccessLevel for the attached entity.
/// </summary>
[Flags]
public enum AccessLevelRole
{
    /// <summary>
    /// NotSupported is zero, so with Flags it is only matched by equality, never by HasFlag. The
    /// other values are single bits and can be combined.
    /// </summary>
    NotSupported = 0,
    None = 2,
    Standard = 32,
    Admin = 64,
    Deactivated = 128
}
