/*
 * Resolves entities by path directly or through a callback; Resolve can treat the last segment as
 * an attribute and accepts a custom resolver taking an int, string and entity.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity;

public interface IEntityResolver<T>
{
    IEnumerable<T> ResolveEntities(string path);

    IEnumerable<T> Entities(string name);

    void Resolve(string path, Action<IEnumerable<T>> onResolved,
        bool finalSegmentIsAttribute = false,
        Func<int, string, T, IEnumerable<T>>? customResolver = null);
}
