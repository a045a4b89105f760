/*
 * Provides a per-thread context for hub processing, in which each new instance chains onto a
 * previous one, records its depth and shares the involved-entity cache of the nearest ancestor
 * with the same domain key. Events, started entities and fill inclusions are kept per instance,
 * and several lookups fall back along the chain. Fill merges data from the abstract loadForFill
 * into an entity, filtered by the fill inclusions registered for that entity's id. Involvement and
 * modification tracking are forwarded to the shared cache, so instances in the same domain see one
 * set of involved entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.currency;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub
{
    public abstract class HubInstance : ThreadContext<HubInstance>, IHubInstance
    {
        public int Depth { get; protected set; }
        public string DomainKey { get; protected set; }
        /// <summary>
        /// Returns null until a binding source has been set, and otherwise a new array built from
        /// the dictionary on each call.
        /// </summary>
        public bindingSource.BindingSource[] BindingSources => _bindingSources?.Values.ToArray();
        private InvolvedCache _involvedCache;
        internal Dictionary<string, bindingSource.BindingSource> _bindingSources;
        private string _eventDomainKey;
        private HubEvent _event;
        public HashSet<EntityData> Started { get; protected set; }
        public void AddStarted(EntityData entityData)
        {
            if (Started == null) Started = new HashSet<EntityData>();
            Started.Add(entityData);
        }

        /// <summary>
        /// An event set on this instance is returned only while DomainKey still equals the key it
        /// was set under, and a mismatch yields null without asking earlier instances. Only an
        /// instance with no event of its own delegates to _previous, and a root instance returns
        /// null.
        /// </summary>
        private HubEvent getEvent()
        {
            if (_event != null) return _eventDomainKey == DomainKey ? _event : null;
            return IsRoot ? null : _previous.getEvent();
        }

        public void SetEvent(HubEvent @event)
        {
            _eventDomainKey = DomainKey;
            _event = @event;
        }

        public string CommandName { get; set; }
        public string CommandLabel { get; set; }

        /// <summary>
        /// Walks from Current through Previous and reports whether any context in that chain has
        /// InComplete set, not just this one.
        /// </summary>
        public bool IsInComplete()
        {
            var current = Current;
            while (current != null && !current.InComplete) current = current.Previous;
            return current != null;
        }

        public bool InComplete { get; set; }
        public bool IsEvent => getEvent() != null;
        /// <summary>
        /// With no event, each read yields a fresh random Guid, so two reads never match.
        /// </summary>
        public Guid EventId => getEvent()?.EventId() ?? Guid.NewGuid();
        public long? EventPartitionId() => getEvent()?.PartitionId();

        public bool HasBindingSource(string name)
        {
            return _bindingSources != null && _bindingSources.ContainsKey(name);
        }

        public EntityData GetBindingSourceEntity(string name)
        {
            bindingSource.BindingSource ret = null;
            _bindingSources?.TryGetValue(name, out ret);
            return ret?.EntityData;
        }

        public void SetBindingSource(bindingSource.BindingSource[] bindingSources)
        {
            if (bindingSources != null)
            {
                if (_bindingSources == null)
                    _bindingSources = new Dictionary<string, bindingSource.BindingSource>();
                // Each source is keyed by its own Name, so a later source with the same name
                // replaces an earlier one; a null array leaves the map untouched.
                foreach (var bindingSource in bindingSources)
                    _bindingSources[bindingSource.Name] = bindingSource;
            }
        }

        /// <summary>
        /// The key is the given name, which need not equal bindingSource.Name.
        /// </summary>
        public void SetBindingSource(string name, bindingSource.BindingSource bindingSource)
        {
            if (_bindingSources == null)
                _bindingSources = new Dictionary<string, alnevan.galnelio.hub.bindingSource.BindingSource>();
            _bindingSources[name] = bindingSource;
        }

        /// <summary>
        /// Started entries with id 0 match only the same object, and entries with a positive id
        /// match by id, so a fresh copy of entity 42 counts as started if any entry has id 42. A
        /// Started set on this instance hides the chain; only without one is the previous instance
        /// asked, and only when chained.
        /// </summary>
        public bool IsStarted(EntityData entityData)
        {
            var id = entityData.Id();
            return Started != null
                ? Started.Any(e => (e.Id() == 0 && ReferenceEquals(e, entityData)) || (e.Id() > 0 && e.Id() == id))
                : IsChained && _previous.IsStarted(entityData);
        }

        /// <summary>
        ///     While nonzero, fill operations are ignored. Use DisableFill method to change it.
        /// </summary>
        internal int _disabledFillCount;

        /// <summary>
        ///     Nonzero while history tracking is enabled. Use TrackHistory method to change it.
        /// </summary>
        internal int _disabledHistoryTrackingCount;

        /// <summary>
        /// True while at least one TrackHistory scope is undisposed, since each scope adds one to
        /// the counter.
        /// </summary>
        public bool IsHistoryTracked => _disabledHistoryTrackingCount != 0;

        /// <summary>
        /// Scopes can nest because the counter goes up when the scope is created and down on each
        /// Dispose.
        /// </summary>
        public IDisposable TrackHistory()
        {
            return new HistoryTrackingScope(this,
                hi => { hi._disabledHistoryTrackingCount++; },
                hi => { hi._disabledHistoryTrackingCount--; }
            );
        }

        private class HistoryTrackingScope : IDisposable
        {
            private readonly HubInstance _hubInstance;
            private readonly Action<HubInstance> _onExit;

            internal HistoryTrackingScope(HubInstance hubInstance, Action<HubInstance> onEnter, Action<HubInstance> onExit)
            {
                _hubInstance = hubInstance;
                onEnter(_hubInstance);
                _onExit = onExit;
            }

            public void Dispose()
            {
                _onExit(_hubInstance);
            }
        }

        private HashSet<FillInclusion> _fillInclusions;
        private Dictionary<long, EntityData> _loadedInDefault;

        internal void AddFillInclusion(FillInclusion fillInclusion)
        {
            if (_fillInclusions == null)
            {
                _fillInclusions = new HashSet<FillInclusion>();
            }
            _fillInclusions.Add(fillInclusion);
        }

        /// <summary>
        /// Throws PlatformException if no inclusion was ever added to this instance.
        /// </summary>
        internal void RemoveFillInclusion(FillInclusion fillInclusion)
        {
            if (_fillInclusions == null)
            {
                throw new PlatformException("fillInclusion being removed without _fillInclusions being created.");
            }
            _fillInclusions.Remove(fillInclusion);
        }

        public abstract bool EvaluatePlatformCondition(Condition condition, ConditionEvaluatorContext context);
        public abstract string EvaluateDataTagConditionValue(DataTagCondition dataTagCondition, ConditionEvaluatorContext context);
        protected abstract EntityData loadForFill(EntityData entityData, IEnumerable<FillInclusion> fillInclusions);
        public abstract bool ShouldInvolve(EntityData parentEntity, string attributeName, EntityData childEntity);
        public abstract alnevan.galnelio.entity.ICompiledEntityDef GetEntityDef(string entityDefName);
        public abstract CurrencyDefinition GetCurrencyDefinition(string currencyCode);
        public abstract EntityData GetWorkBreakdownSegmentConfiguration(long partitionId);
        public abstract int GetWorkBreakdownSegmentOrdinalByLabel(long partitionId, string segmentLabel);

        /// <summary>
        /// Depth is 1 with no previous context and one more than the previous depth otherwise. The
        /// cache is resolved after _previous is available from the base constructor.
        /// </summary>
        public HubInstance(string domainKey) : base(true)
        {
            DomainKey = domainKey;
            if (_previous == null)
                Depth = 1;
            else
                Depth = _previous.Depth + 1;
            _involvedCache = resolveInvolvedCache(domainKey);
        }

        private HubContextParameters _contextParameters;

        public HubContextParameters ContextParameters
        {
            get
            {
                if (_contextParameters == null) _contextParameters = new HubContextParameters();
                return _contextParameters;
            }
            set => _contextParameters = value;
        }

        public ItemsContext ItemsContext { get; set; }

        public virtual ResolveAppSettingValueContext GetResolveAppSettingValueContext(EntityData entityData)
        {
            return null;
        }

        /// <summary>
        /// The Where is deferred, so the inclusions are filtered against the entity's id when
        /// loadForFill enumerates them, and skipped entirely for custom-storage entities or while
        /// fill is disabled.
        /// </summary>
        public void Fill(EntityData entityData)
        {
            if (entityData.HasCustomStorage) return;
            if (_disabledFillCount != 0) return;
            var fillInclusions = _fillInclusions == null
                ? Enumerable.Empty<FillInclusion>()
                : _fillInclusions.Where(ed => ed.EntityId == entityData.Id());
            var fillEntityData = loadForFill(entityData, fillInclusions); // Injection point abstract method
            if (fillEntityData != null) // loadForFill may have not found the entity and explicitly return null to this method.
                entityData.Join(fillEntityData, true, AttributeState.Unchanged, true, false);
        }

        public DisableFill DisableFill()
        {
            return new DisableFill(this);
        }

        public void ClearInvolved()
        {
            // Clears the shared cache, so it affects every instance in the chain that shares this
            // domain key.
            _involvedCache.Clear();
        }

        /// <summary>
        /// Each Involve overload ends up in the IEnumerable overload, which involves the entities
        /// one at a time in the shared cache.
        /// </summary>
        public void Involve(InvolvedEntityState involveState, bool involveChildEntities, params EntityData[] entityDatas)
        {
            Involve(involveState, involveChildEntities, entityDatas, null);
        }

        public void Involve(InvolvedEntityState involveState, bool involveChildEntities, HashSet<EntityData> newlyInvolved, params EntityData[] entityDatas)
        {
            Involve(involveState, involveChildEntities, entityDatas, newlyInvolved);
        }

        public void Involve(InvolvedEntityState state, bool involveChildEntities, IEnumerable<EntityData> entityDatas, HashSet<EntityData> newlyInvolved = null, bool clearUnmodifiedChildren = false)
        {
            foreach (var entityData in entityDatas)
            {
                _involvedCache.Involve(state, involveChildEntities, entityData, newlyInvolved: newlyInvolved, clearUnmodifiedChildren: clearUnmodifiedChildren);
            }
        }

        public InvolvedEntity GetInvolved(long entityId)
        {
            return _involvedCache.GetInvolved(entityId);
        }

        public bool IsInvolved(long entityId)
        {
            return _involvedCache.IsInvolved(entityId);
        }

        public void ExchangeIfInvolved(EntityData entityData)
        {
            _involvedCache.ExchangeOrSet(entityData);
        }

        public void SetModified(long entityId, IEnumerable<string> modifiedAttributeNames)
        {
            _involvedCache.SetModified(entityId, modifiedAttributeNames);
        }

        public bool IsModified(long entityId, string attributeName)
        {
            return _involvedCache.IsModified(entityId, attributeName);
        }

        public bool IsModified(EntityData entityData, string attributePath)
        {
            return _involvedCache.IsModified(entityData, attributePath);
        }

        public IEnumerable<EntityData> GetInvolvedByEntityDef(string entityDefName)
        {
            return _involvedCache.GetInvolvedByEntityDef(entityDefName);
        }

        public IDisposable FillInclusion(long entityId, string path)
        {
            return new FillInclusion(entityId, path);
        }

        public EntityData GetLoadedInDefault(long entityId)
        {
            // Returns null both when nothing was ever stored and when the id is missing.
            return _loadedInDefault == null ? null : _loadedInDefault.TryGetValue(entityId, out var ed) ? ed : null;
        }

        public void SetLoadedInDefault(EntityData entityData)
        {
            if (_loadedInDefault == null)
                _loadedInDefault = new Dictionary<long, EntityData>();
            // Keyed by Id(), so a later entity with the same id replaces the earlier one.
            _loadedInDefault[entityData.Id()] = entityData;
        }

        /// <summary>
        /// Counted per instance and not combined with earlier instances in the chain.
        /// </summary>
        private int _externalRequestCount;
        public void IncrementExternalRequestCount()
        {
            _externalRequestCount++;
        }

        public int GetExternalRequestCount()
        {
            return _externalRequestCount;
        }

        /// <summary>
        /// Searches from the nearest earlier instance outward, so the closest one with an equal key
        /// wins. For a chain A(x) → B(y) → C(x), C reuses A's cache and B gets a new one.
        /// </summary>
        private InvolvedCache resolveInvolvedCache(string domainKey)
        {
            for (var current = _previous; current != null; current = current._previous)
            {
                if (current.DomainKey == domainKey)
                    return current._involvedCache;
            }
            return new InvolvedCache();
        }
    }
}
