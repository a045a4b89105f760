/*
 * Combinable trigger bits; New | Existing is 1 | 2 = 3.
 */
using System;

namespace alnevan.galnelio.configuration
{
	[Flags]
    public enum TriggerType
    {
        Default = 0,
        New = (1 << 0),
        Existing = (1 << 1),
    }
}
