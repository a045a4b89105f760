namespace alnevan.galnelio.entity.data.entitylock
{
    /// <summary>
    /// Unlocked is zero, so a new or unset state reads as unlocked.
    /// </summary>
    public enum EntityLockStateEnum
    {
        /// <summary>
        /// The entity is editable by it's owner
        /// </summary>
        Unlocked,
        /// <summary>
        /// The entity is locked with no editing by anyone
        /// </summary>
        Locked,
        /// <summary>
        /// The entity is locked to everyone except a select user, and anyone matching the criteria decided once the entity is locked
        /// </summary>
        RestrictedAccess
    }
}
