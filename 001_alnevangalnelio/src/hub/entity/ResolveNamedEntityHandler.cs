/*
 * Delegate returning success and handing back nullable matches through an out parameter.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity;

public delegate bool ResolveNamedEntityHandler(EntityData entity, string segment,
    out IEnumerable<EntityData>? matches);
