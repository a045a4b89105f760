/*
 * Flags whose members are single bits from 0x01 to 0x80, combined with bitwise OR; None is zero,
 * and SuppressAll is only the lowest bit, not every bit.
 */
using System;

namespace alnevan.galnelio.hub.entity;

[Flags]
public enum AttributedModifiedSuppressOptions
{
    None = 0x00,

    SuppressAll = 0x01,

    SuppressCostUnitAspect = 0x02,

    SuppressReferenceNotify = 0x04,

    SuppressDataLinker = 0x08,

    SuppressItemDataModified = 0x10,

    SuppressItemsRowItemDataModified = 0x20,

    SuppressItemGroupingAggregate = 0x40,

    SuppressSupportingEntitiesNotify = 0x80
}
