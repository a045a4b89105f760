/*
 * Byte flags where All is 3, that is Overridden (1) combined with Inherited (2).
 */
using System;

namespace alnevan.galnelio.permissionexplorer.model
{
    [Flags]
    internal enum InheritanceFilterTypes : byte
    {
        None = 0,
        Overridden = 1,
        Inherited = 2,
        All = 3
    }
}
