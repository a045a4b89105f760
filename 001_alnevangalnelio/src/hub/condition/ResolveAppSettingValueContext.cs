/*
 * Carries up to three setting-resolver delegates, for app, cost project and domain settings, as a
 * thread context. It also keeps a process-wide registry mapping an EntityData to a context. Each
 * Resolve method forwards to its delegate when one was supplied; otherwise it reports not found,
 * with a null value and the default data type. RegisterContext adds a context, and
 * UnregisterContext removes it only while the entry still points to that same context. A later
 * registration for the same data therefore survives an earlier owner's cleanup.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.threading;
using System.Collections.Concurrent;

namespace alnevan.galnelio.hub.condition;

public class ResolveAppSettingValueContext : ThreadContext<ResolveAppSettingValueContext>
{
    private ResolveAppSettingValue _resolveAppSettingValue;
    private ResolveCostProjectSettingValue _resolveCostProjectSettingValue;
    private ResolveDomainSettingValue _resolveDomainSettingValue;

    /// <summary>
    /// The single-delegate constructors leave the other two resolvers null and pass true to the
    /// base.
    /// </summary>
    public ResolveAppSettingValueContext(ResolveAppSettingValue resolveAppSettingValue) : base(true) => _resolveAppSettingValue = resolveAppSettingValue;
    
    public ResolveAppSettingValueContext(ResolveCostProjectSettingValue resolveCostProjectSettingValue) : base(true) =>
        _resolveCostProjectSettingValue = resolveCostProjectSettingValue;

    public ResolveAppSettingValueContext(ResolveDomainSettingValue resolveDomainSettingValue) : base(true) =>
        _resolveDomainSettingValue = resolveDomainSettingValue;

    /// <summary>
    /// useThreadStatic is handed to ThreadContext unchanged and defaults to true, matching the
    /// single-delegate constructors.
    /// </summary>
    public ResolveAppSettingValueContext(ResolveAppSettingValue resolveAppSettingValue,
        ResolveCostProjectSettingValue resolveCostProjectSettingValue, bool useThreadStatic = true) : base(useThreadStatic)
    {
        _resolveAppSettingValue = resolveAppSettingValue;
        _resolveCostProjectSettingValue = resolveCostProjectSettingValue;
    }

    public ResolveAppSettingValueContext(ResolveAppSettingValue resolveAppSettingValue,
        ResolveCostProjectSettingValue resolveCostProjectSettingValue, ResolveDomainSettingValue resolveDomainSettingValue, bool useThreadStatic = true) : base(useThreadStatic)
    {
        _resolveAppSettingValue = resolveAppSettingValue;
        _resolveCostProjectSettingValue = resolveCostProjectSettingValue;
        _resolveDomainSettingValue = resolveDomainSettingValue;
    }

    /// <summary>
    /// partitionScope defaults to Partition and is passed unchanged to the app resolver.
    /// </summary>
    public bool ResolveAppSettingValue(string appName, string name, out string value, out EntityAttributeDataType dataType, PartitionScope partitionScope = PartitionScope.Partition)
    {
        if (_resolveAppSettingValue != null)
            return _resolveAppSettingValue(appName, name, out value, out dataType, partitionScope);

        value = null;
        dataType = EntityAttributeDataType.Default;
        return false;
    }

    public bool ResolveCostProjectSettingValue(string name, out string value, out EntityAttributeDataType dataType)
    {
        if (_resolveCostProjectSettingValue != null)
            return _resolveCostProjectSettingValue(name, out value, out dataType);

        value = null;
        dataType = EntityAttributeDataType.Default;
        return false;
    }

    public bool ResolveDomainSettingValue(string name, out string value, out EntityAttributeDataType dataType)
    {
        if (_resolveDomainSettingValue != null)
            return _resolveDomainSettingValue(name, out value, out dataType);

        value = null;
        dataType = EntityAttributeDataType.Default;
        return false;
    }

    public static void RegisterContext(EntityData entityData, ResolveAppSettingValueContext resolveAppSettingValueContext) =>
        _contextRegistry.AddOrUpdate(entityData, resolveAppSettingValueContext, (ed, oldContext) => resolveAppSettingValueContext);

    public static void UnregisterContext(EntityData entityData, ResolveAppSettingValueContext context)
    {
        // The identity check matters after a replacement: if context A was replaced by B,
        // UnregisterContext(data, A) leaves B registered.
        if (_contextRegistry.TryGetValue(entityData, out var c) && ReferenceEquals(c, context))
            _contextRegistry.TryRemove(entityData, out _);
    }

    public static ResolveAppSettingValueContext GetContext(EntityData entityData)
    {
        // Returns null when nothing is registered for the entity data, because TryGetValue leaves
        // the out value at its default.
        _contextRegistry.TryGetValue(entityData, out var resolveAppSettingValueContext);
        return resolveAppSettingValueContext;
    }

    /// <summary>
    /// Keys are compared with EntityData's own equality, and the dictionary keeps both data and
    /// context reachable until they are unregistered.
    /// </summary>
    private static ConcurrentDictionary<EntityData, ResolveAppSettingValueContext> _contextRegistry = new ConcurrentDictionary<EntityData, ResolveAppSettingValueContext>();
}
