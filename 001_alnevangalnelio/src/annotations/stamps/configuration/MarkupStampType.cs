/*
 * Bit flags for stamp kinds that combine with |; for example, Image | Template is 5, and Unknown
 * (0) means no flag.
 */
using System;

namespace alnevan.galnelio.annotations.stamps.configuration;

[Flags]
public enum MarkupStampType
{
    Unknown = 0,            // 0000 0000 0000 0000
    Image = 1,              // 0000 0000 0000 0001
    PlatformImage = 2,      // 0000 0000 0000 0010
    Template = 4,           // 0000 0000 0000 0100
    Dynamic = 8,       // 0000 0000 0000 1000
}
