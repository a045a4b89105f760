/*
 * Bit flags from 1 to 32; Default takes bit 1, so zero names no member.
 */
using System;

namespace alnevan.galnelio.ui.action
{
    [Flags]
    public enum TargetResolutionType
    {
        Default = 1,
        Multiple = 2,
        First = 4,
        Self = 8,
        Children = 16,
        Descendants = 32
    }
}
