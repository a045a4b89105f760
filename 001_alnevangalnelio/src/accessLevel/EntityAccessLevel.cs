namespace alnevan.galnelio.accessLevel;
using System;

/// <summary>
/// Defines
/// Various levels of unique permissions/access levels that can be set on an entity. These are required in addition to regular security checks by role.
/// </summary>
/// <remarks>
/// Mirrors the event link type
/// </remarks>
[Flags]
public enum EntityAccessLevel
{
    /// <summary>
    /// Sensitive and Restricted use the same bit values as AccessLevelRole None and Standard, 2 and
    /// 32.
    /// </summary>
    None = 0,
    Sensitive = 2,
    Restricted = 32
}
