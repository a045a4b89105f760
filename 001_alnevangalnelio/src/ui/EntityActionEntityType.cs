/*
 * Combinable entity kinds as bit flags; Default is 0, and NewEntity | ExistingEntity is 6.
 */
using System;

namespace alnevan.galnelio.ui
{
    [Flags]
    public enum EntityActionEntityType
    {
		Default = 0,
        NoEntity = 1,
        NewEntity = 2,
        ExistingEntity = 4
	}
}
