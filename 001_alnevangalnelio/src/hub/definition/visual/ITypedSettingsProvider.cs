/*
 * A provider resolves settings against a runtime context and exposes raw and resolved T;
 * ITypedSettings instead returns a nullable result with an optional callback.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual;

public interface
    ITypedSettingsProvider
{
    void ResolveSettings(IRuntimeContext context);
}

public interface
    ITypedSettingsProvider<out T> : ITypedSettingsProvider
{
    T Settings();
    T ResolvedSettings();
}

public interface ITypedSettings<out T>
{
    /// <summary>
    /// Resolves settings.
    /// </summary>
    T? ResolveSettings(IRuntimeContext context, Action<T>? onResolved);
}
