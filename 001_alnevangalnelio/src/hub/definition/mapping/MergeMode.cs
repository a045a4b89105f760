/*
 * Flags with Append one and Replace two; combining both gives three.
 */
using System;

namespace alnevan.galnelio.hub.definition.mapping;

[Flags]
public enum MergeMode
{
    Default = 0,

    Append = 1,

    Replace = 2
}
