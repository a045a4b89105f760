/*
 * Flags where Default equals ChainUpdate, one; ChainRemoval is two.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual;

[Flags]
public enum DependencyFlags
{
    Default = ChainUpdate,

    ChainUpdate = 1 << 0,

    ChainRemoval = 1 << 1
}
