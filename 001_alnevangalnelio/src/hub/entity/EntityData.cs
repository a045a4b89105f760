/*
 * Keeps one entity record in memory as named, typed attributes. Each attribute is an AttributeData
 * that carries a change state and, once replaced, the value it replaced as its Initial. Typed
 * setters compare the incoming value with the current and initial ones and pass the result to
 * setAttributeData, which keeps _nameToAttribute, _entityAttributeToName and _modified in step and
 * notifies while tracking is on. Reads go through tryGetAttribute or getAttributeData, which can
 * ask the thread's HubInstance to fill a stored, unfilled record on demand. Child records live in
 * EntityAttributeData arrays with a parallel Added, Existing or Removed state per item, and
 * setEntityItems is where those arrays are replaced. The shared _currentChangeState decides how
 * new attributes are stamped; SetInitial, SetDefaults, SetUnchanged and the join methods swap it
 * around a batch of writes, while Join, JoinMissingAndModified and the Resolve family merge and
 * walk whole graphs.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.currency;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity.pack;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.threading;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CommitData = alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Instances are mutable and take no locks. Graph-walking methods carry their own visited sets
    /// because the same record can be reached more than once through different relationship
    /// attributes.
    /// </summary>
    public class EntityData
    {
        /// <summary>
        /// Shared zero-length result that AddAttributeModified returns when the handler is already
        /// registered, meaning no tracking count was raised and nothing needs to be passed back to
        /// RemoveAttributeModified.
        /// </summary>
        private static EntityData[] _emptyEntityDatas = new EntityData[0];

        /// <summary>
        /// Primary store from attribute name to its current value object. Setters never mutate an
        /// entry in place; they build a new AttributeData and swap it in through setAttributeData,
        /// so the replaced object can survive as the new one's Initial or previous value.
        /// </summary>
        internal Dictionary<string, AttributeData> _nameToAttribute;
        /// <summary>
        /// Reverse index holding only the relationship attributes. setAttributeData and
        /// UntrackedEmpty keep it in step with _nameToAttribute, so GetAllEntities, GetFilledPaths
        /// and VisitEntitiesByAttribute can skip scalar attributes without type checks.
        /// </summary>
        internal Dictionary<EntityAttributeData, string> _entityAttributeToName;
        /// <summary>
        /// Attributes whose change state is Defaulted or Modified. setAttributeData removes the
        /// replaced object and adds the new one when its state qualifies, which lets IsNodeModified
        /// answer from the count alone without recursing into children.
        /// </summary>
        internal HashSet<AttributeData> _modified;
        /// <summary>
        /// Zero means the record has not been stored yet and never triggers a fill. A positive id
        /// combined with _filled false lets attribute lookups fetch through the HubInstance. Ids at
        /// or above CustomStorageIdStart minus MaxTemporaryIds count as custom storage rather than
        /// persisted.
        /// </summary>
        internal long _id;
        internal string _entityDef;
        internal long _partitionId;
        internal long _instance;
        internal long _instanceId;
        internal long? _lastRemoveInstance;
        /// <summary>
        /// AccessLevelModified compares this with _initialAccessLevel; SetUnchanged copies the
        /// current value into the initial one and RevertChanges copies it back.
        /// </summary>
        internal int? _accessLevel;
        internal int? _initialAccessLevel;
        internal bool? _hasRestrictedChildren;
        internal string _domainKey;
        /// <summary>
        /// When false on a record with a positive id, lookups of absent attributes fill the record
        /// first. Set by the entity-def constructor, SetFilled and the SetInitial family; cleared
        /// by Id when an id is first assigned, by SetUnfilled and by ClearAll.
        /// </summary>
        internal bool _filled;
        /// <summary>
        /// Set by ClearAll and reset whenever the record is marked filled again.
        /// </summary>
        internal bool _cleared;
        /// <summary>
        /// While true, Fill, getAttributeData and tryGetAttribute never ask the hub to fill. The
        /// bulk-writing methods raise it so the setters' own lookups don't fetch data in the middle
        /// of a batch, then restore the earlier value.
        /// </summary>
        internal bool _skipFillChecks;
        /// <summary>
        /// Number of active tracking requests reaching this record. While it is positive,
        /// setAttributeData notifies through AttributeModifiedNotifier and setEntityItems moves
        /// tracking from replaced children to new ones.
        /// </summary>
        internal int _trackAttributeModifiedCount;
        internal string _hubPath;
        /// <summary>
        /// Baseline for HubPathModified. HubPath fills it on the first non-empty assignment,
        /// SetHubPathModified clears it, and SetUnchanged and unchanged joins move it forward.
        /// </summary>
        internal string _initialHubPath;
        /// <summary>
        /// True only while a SetInitial callback that asked for notifications is running.
        /// </summary>
        internal bool _fireModifiedNotifications;
        /// <summary>
        /// Used by areMissingMatch to pair two unstored records (id 0) across copies, and by match
        /// to keep only items listed in the thread's ItemsContext.
        /// </summary>
        internal Guid? _indexKey;

        /// <summary>
        /// Mirrors the handlers subscribed to AttributeModified so a handler is subscribed, and the
        /// tracking count raised, at most once per record.
        /// </summary>
        private HashSet<EventHandler<AttributedModifiedEventArgs>> _attributeModifiedHandlers;
        private event EventHandler<AttributedModifiedEventArgs> AttributeModified;

        internal MultiValueDictionary<EntityData, EntityAttributeData> _parentEntityReferences;

        /// <summary>
        /// Set by SetInitial when markExplicit is passed; hadExplicitInitialValue reports it for
        /// this record or any reachable child.
        /// </summary>
        internal bool _hadExplicitInitialValue;

        /// <summary>
        /// Per-thread context built on ThreadContext, holding a multi-value map from long keys to
        /// records in GlobalReferences.
        /// </summary>
        public class Tracker : ThreadContext<Tracker> 
        {
            public MultiValueDictionary<long, EntityData> GlobalReferences { get; set; } = new MultiValueDictionary<long, EntityData>();

            public Tracker() : base(true)
            {
            }
        }

        /// <summary>
        /// Raised by onValidationFailed on the record where a validator failed and on each record
        /// above it in the resolved chain.
        /// </summary>
        public event EventHandler<ValidationFailedEventArgs> ValidationFailed;

        /// <summary>
        /// Together with MaxTemporaryIds this sets the threshold used by HasCustomStorage and
        /// IsPersisted: 4000000000000000000 - 1000000 = 3999999999999000000. Both fields are public
        /// and writable, so changing either moves that threshold for every record.
        /// </summary>
        public static long CustomStorageIdStart = 4000000000000000000L;
        public static long MaxTemporaryIds = 1000000L;

        /// <summary>
        /// Upper bound on how many records round inspects for a CurrencyPrecisionOverride: this
        /// record plus at most four Parent ancestors, since the loop decrements after each test of
        /// depth-- &gt; 0.
        /// </summary>
        private static int _maxPrecisionOverrideDepth = 5;
        /// <summary>
        /// An override equal to this value leaves the amount unrounded, and it is the last fallback
        /// precision when no currency definition is found.
        /// </summary>
        private static int _maxPrecision = 9;
        /// <summary>
        /// Precision used instead of the currency's own when the attribute definition has
        /// IgnoreCurrencyPrecision set to True.
        /// </summary>
        private static int _ignoreCurrencyPrecisionDigits = 6;

        /// <summary>
        /// Change state stamped on attributes created by the setters. Modified by default, so plain
        /// setter calls count as edits, while the SetInitial family and the joins swap in other
        /// states for the length of a batch.
        /// </summary>
        internal AttributeState _currentChangeState = CommitData.AttributeState.Modified;

        public EntityState State { get; set; }
        public bool ShouldInvolve { get; set; }
        public EntityMapSource MapSource { get; set; }
        /// <summary>
        /// A record built this way has id 0 and _filled false, so lookups never fill it until Id
        /// assigns a positive id.
        /// </summary>
        public EntityData()
        {
            _nameToAttribute = new Dictionary<string, AttributeData>();
            _entityAttributeToName = new Dictionary<EntityAttributeData, string>();
            _modified = new HashSet<AttributeData>();
        }

        /// <summary>
        /// Marked filled because a record created from just its entity definition has nothing
        /// stored to fetch.
        /// </summary>
        public EntityData(string entityDef) : this()
        {
            _entityDef = entityDef;
            _filled = true;
        }

        /// <summary>
        /// Describes a stored record whose attributes are not loaded yet: _filled false with a
        /// positive id makes the first lookup of an absent attribute call HubInstance.Fill.
        /// </summary>
        public EntityData(string entityDef, long id, long instance, long instanceId, long partitionId, string domainKey) : this()
        {
            _entityDef = entityDef;
            _id = id;
            _instance = instance;
            _instanceId = instanceId;
            _partitionId = partitionId;
            _domainKey = domainKey;
            _filled = false;
        }

        /// <summary>
        /// Copies identity only, with no attributes. _filled stays false from the default
        /// constructor, so if the source has a positive id, the copy fills itself on its first
        /// attribute read when a HubInstance is current.
        /// </summary>
        public static EntityData CreateWithIds(EntityData sourceEntityData)
        {
            EntityData result = new EntityData( );

            result._entityDef = sourceEntityData._entityDef;
            result._id = sourceEntityData._id;
            result._instance = sourceEntityData._instance;
            result._instanceId = sourceEntityData._instanceId;
            result._partitionId = sourceEntityData._partitionId;
            result._domainKey = sourceEntityData._domainKey;

            return result;
        }

        internal Dictionary<string, AttributeData> GetRawAttributes()
        {
            // Returns the live dictionary rather than a copy, so a caller that writes to it
            // bypasses _modified, _entityAttributeToName and notifications.
            return _nameToAttribute;
        }

        /// <summary>
        /// Builds a materialized list with one entry per relationship attribute, each holding that
        /// attribute's current item and state arrays; scalar attributes are left out.
        /// </summary>
        public IEnumerable<EntitiesOfAttribute> GetAllEntitiesByAttribute()
        {
            List<EntitiesOfAttribute> result = new List<EntitiesOfAttribute>();
            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute)
            {
                if (kvp.Value is EntityAttributeData entityAttributeData)
                {
                    result.Add(new EntitiesOfAttribute(kvp.Key, entityAttributeData.EntityDatas, entityAttributeData.States));
                }
            }
            return result;
        }

        public void VisitEntitiesByAttribute(Action<string, EntityData[], EntityAttributeDataItemState[]> visit)
        {
            // The ToList snapshot lets visit replace relationship attributes on this record
            // without breaking the enumeration.
            foreach (KeyValuePair<EntityAttributeData, string> kvp in _entityAttributeToName.ToList())
            {
                visit(kvp.Value, kvp.Key.EntityDatas, kvp.Key.States);
            }
        }

        /// <summary>
        /// Lazy iterator over the live reverse index, so relationship attributes must not be
        /// replaced on this record while the sequence is being enumerated. A null filter includes
        /// every attribute because the null-conditional result falls back to true.
        /// </summary>
        public IEnumerable<EntityData> GetAllEntities(Func<string, bool> attributeFilter = null)
        {
            foreach (KeyValuePair<EntityAttributeData, string> kvp in _entityAttributeToName)
            {
                if (attributeFilter?.Invoke(kvp.Value) ?? true)
                {
                    EntityAttributeData entityAttributeData = kvp.Key;
                    foreach (EntityData entityData in entityAttributeData.EntityDatas)
                    {
                        yield return entityData;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first collection of dotted paths that lead to children with at least one
        /// attribute. Example: Lines holds a line with attributes whose Product child also has
        /// attributes, so the result is {"Lines", "Lines.Product"}; with maxDepth 1 only "Lines" is
        /// returned, because the recursive call at depth 1 stops immediately.
        /// </summary>
        public HashSet<string> GetFilledPaths(string currentPath = null, HashSet<string> paths = null, HashSet<EntityData> traversed = null,
            HashSet<string> attributesToIgnore = null, int depth = 0, int? maxDepth = null)
        {
            // Only the outermost call creates the sets; recursive calls always pass the shared
            // ones down.
            if (depth == 0)
            {
                paths = paths ?? new HashSet<string>();
                traversed = traversed ?? new HashSet<EntityData>();
                traversed.Add(this);
            }

            if (maxDepth.HasValue && depth >= maxDepth.Value)
            {
                return paths;
            }

            foreach (KeyValuePair<EntityAttributeData, string> kvp in _entityAttributeToName)
            {
                string attributeName = kvp.Value;
                if (attributesToIgnore?.Contains(attributeName) == true)
                {
                    continue;
                }

                string newPath = (string.IsNullOrEmpty(currentPath) ? "" : currentPath + ".") + attributeName;
                // Children with no attributes at all, or already reached through another path, add
                // nothing, so an attribute whose only children are empty stubs yields no path.
                List<EntityData> filledChildren = kvp.Key?.EntityDatas?
                    .Where(o => o.FilledAttributeCount > 0 && traversed?.Contains(o) != true).ToList();

                if (filledChildren != null && filledChildren.Any())
                {
                    // Children are marked as traversed before recursing, so siblings reachable
                    // from one another are walked only once and each path is added at most once.
                    traversed.UnionWith(filledChildren);
                    paths.Add(newPath);
                    filledChildren.ForEach(o => o.GetFilledPaths(newPath, paths, traversed, attributesToIgnore, depth + 1, maxDepth));
                }
            }
            return paths;
        }

        public bool HadExplicitInitialValue
        {
            get
            {
                // Starts with an empty visited set so any record reached twice in the graph is
                // checked once and cycles end with false.
                return hadExplicitInitialValue(new HashSet<EntityData>());
            }
        }

        public bool IsModified
        {
            get
            {
                // A record with id 0 always counts as modified. Otherwise the hub path, the access
                // level, or any attribute through isModified decides, seeded with this record so a
                // child pointing back at it is not checked again.
                return HubPathModified || AccessLevelModified || _id == 0 || isModified(new HashSet<EntityData>() { this });
            }
        }

        public bool CheckIsModified(Func<string, string, bool> isModifiableAttribute)
        {
            // Same rule as IsModified, but the callback receives the child entity definition and
            // the attribute name and can exclude relationship attributes from the check.
            return HubPathModified || AccessLevelModified || _id == 0 || isModified(new HashSet<EntityData>() { this }, isModifiableAttribute);
        }

        public List<Tuple<string, AttributeData>> GetNameToAttributes()
        {
            return _nameToAttribute.ToList(kvp => new Tuple<string, AttributeData>(kvp.Key, kvp.Value));
        }

        public AttributeData GetAttribute(string attributeName)
        {
            // May fill the record first; returns null when the attribute is absent, and also when
            // tryGetAttribute reports it still requires filling after a fill attempt.
            tryGetAttribute(attributeName, out AttributeData attribute);
            return attribute;
        }

        public bool IsOnlyHubPathModified
        {
            get
            {
                // True when the hub path changed and no attribute did; access level and a zero id
                // are not considered.
                return HubPathModified && !isModified(new HashSet<EntityData>() { this });
            }
        }

        public bool IsModifiedAndNotDefaulted
        {
            get
            {
                // Same as IsModified except that a record with id 0 and no changes reports false.
                return HubPathModified || AccessLevelModified || isModified(new HashSet<EntityData>() { this });
            }
        }

        public bool IsNodeModified
        {
            get
            {
                // Looks only at this record's own _modified set and does not recurse into
                // children, so a change held only inside a child record is not seen here.
                // Defaulted attributes count.
                return HubPathModified || AccessLevelModified || _id == 0 || _modified.Count > 0;
            }
        }

        public bool IsNodeModifiedAndNotDefaulted(bool isZeroAsModified = true)
        {
            // Counts only attributes in the Modified state, so a record holding nothing but
            // Defaulted values reports false. Passing isZeroAsModified false stops an unstored
            // record from counting on that alone.
            return HubPathModified || AccessLevelModified || (isZeroAsModified && _id == 0)
                || _modified.Any(ad => ad.ChangeState == CommitData.AttributeState.Modified);
        }

        /// <summary>
        /// Null and empty count as the same path. Example: initial null and current "" is not
        /// modified; initial "a" and current "b" is.
        /// </summary>
        public bool HubPathModified => _initialHubPath != _hubPath && !(string.IsNullOrEmpty(_initialHubPath) && string.IsNullOrEmpty(_hubPath));

        public bool AccessLevelModified
        {
            get
            {
                // Nullable comparison, so going from null to 3 or from 3 to null counts as
                // modified.
                return _initialAccessLevel != _accessLevel;
            }
        }

        /// <summary>
        /// Example: id 3999999999999000000 or higher has custom storage; id 42 and id 0 do not.
        /// </summary>
        public bool HasCustomStorage => _id >= EntityData.CustomStorageIdStart - MaxTemporaryIds;

        /// <summary>
        /// Example: id 42 is persisted; id 0, negative ids and ids in the custom storage range are
        /// not.
        /// </summary>
        public bool IsPersisted => _id > 0 && _id < EntityData.CustomStorageIdStart - MaxTemporaryIds;

        public IEnumerable<string> ModifiedAttributeNames( )
        {
            // Relies on each attribute's own IsModified rather than _modified, and reads the
            // dictionary directly, so it never fills.
            List<string> modified = new List<string>( );
            foreach ( KeyValuePair<string, AttributeData> kvp in _nameToAttribute )
            {
                if ( kvp.Value.IsModified )
                {
                    modified.Add( kvp.Key );
                }
            }
            return modified;
        }
        public bool Modified( string attributeName )
        {
            // Direct dictionary read: absent attributes report false and no fill happens.
            _nameToAttribute.TryGetValue( attributeName, out AttributeData attribute );
            return attribute != null && attribute.IsModified;
        }

        public static IDisposable SuppressAttributeModified()
        {
            // These static helpers only forward to AttributeModifiedContext and return its
            // IDisposable; this record keeps no state for them.
            return AttributeModifiedContext.SuppressAll();
        }

        public static IDisposable SuppressAdditional(IEnumerable<string> disabledAttributes,
            IEnumerable<string> disabledEntityDefs, bool disableReferenceNotify = false)
        {
            // The single flag becomes SuppressSupportingEntitiesNotify when set and None
            // otherwise.
            return AttributeModifiedContext.SuppressAdditional(disabledAttributes, disabledEntityDefs,
                disableReferenceNotify ? AttributedModifiedSuppressOptions.SuppressSupportingEntitiesNotify : AttributedModifiedSuppressOptions.None);
        }

        public static IDisposable UnsuppressAttributeModified(IEnumerable<string> disabledEntityDefs = null)
        {
            return AttributeModifiedContext.UnsuppressAttributeModified(disabledEntityDefs);
        }

        public static IDisposable EnableRestrictedPropagation(string attributeName)
        {
            return AttributeModifiedContext.EnableRestrictedPropagation(new string[] { attributeName });
        }

        public IEnumerable<EntityData> AddAttributeModified(EventHandler<AttributedModifiedEventArgs> handler)
        {
            // The first registration of a handler subscribes it and raises the tracking count on
            // this record and every reachable child. The returned set is what the caller should
            // later pass to RemoveAttributeModified so the same counts come back down.
            if (_attributeModifiedHandlers == null)
            {
                _attributeModifiedHandlers = new HashSet<EventHandler<AttributedModifiedEventArgs>>();
            }
            else if (_attributeModifiedHandlers.Contains(handler))
            {
                // A duplicate registration changes nothing and returns the shared empty array.
                return _emptyEntityDatas;
            }

            _attributeModifiedHandlers.Add(handler);
            AttributeModified += handler;
            return TrackAttributeModified(true);
        }

        public void RemoveAttributeModified(
            EventHandler<AttributedModifiedEventArgs> handler, IEnumerable<EntityData> entityDatas = null)
        {
            // Unsubscribes only handlers that were registered through AddAttributeModified.
            if (_attributeModifiedHandlers?.Remove(handler) == true)
            {
                AttributeModified -= handler;
            }
            if (entityDatas != null)
            {
                // Each listed record is decremented directly, without propagating to its children;
                // with no list passed, no count changes at all.
                foreach (EntityData entityData in entityDatas)
                {
                    entityData._trackAttributeModifiedCount--;
                }
            }
        }

        public HashSet<EntityData> TrackAttributeModified(bool track)
        {
            // Each reachable record's count moves by exactly one per call, and the returned set
            // names every record that was touched.
            HashSet<EntityData> trackModified = new HashSet<EntityData>();
            trackAttributeModified(track, trackModified);
            return trackModified;
        }

        internal void trackAttributeModified(bool track, HashSet<EntityData> trackModified)
        {
            // The visited set stops cycles and diamond-shaped graphs from changing one record
            // twice in the same call.
            if (trackModified.Contains(this))
            {
                return;
            }
            trackModified.Add(this);

            // Children are only touched when this record's count crosses between 0 and 1. Example:
            // a count of 1 raised to 2 leaves the children alone, because they were already raised
            // when this record went from 0 to 1.
            bool firstOrLastTrackAttributeModifiedContext = false;
            if (track)
            {
                _trackAttributeModifiedCount++;
                if (_trackAttributeModifiedCount == 1)
                {
                    firstOrLastTrackAttributeModifiedContext = true;
                }
            }
            else
            {
                _trackAttributeModifiedCount--;
                if (_trackAttributeModifiedCount == 0)
                {
                    firstOrLastTrackAttributeModifiedContext = true;
                }
            }

            // Track children (this should be handled by EntityAttributeData.setEntityData
            // but in some cases EntityAttributeData is not supplying EntityData descendants
            // TrackAttributeModified in a RecordSetWithContext handler
            if (firstOrLastTrackAttributeModifiedContext)
            {
                // Each relationship attribute passes the change on with the same visited set, so
                // the whole subtree moves together.
                foreach (AttributeData value in _nameToAttribute.Values)
                {
                    if (value is EntityAttributeData)
                    {
                        ((EntityAttributeData)value).trackAttributeModified(track, trackModified);
                    }
                }
            }
        }

        internal bool isModified(HashSet<EntityData> checkedEntities)
        {
            // The first attribute reporting a change ends the scan; checkedEntities is handed to
            // each attribute so any recursion into children shares one visited set.
            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute)
            {
                if (kvp.Value.isModified(checkedEntities))
                {
                    return true;
                }
            }
            return false;
        }

        internal bool isModified(HashSet<EntityData> checkedEntities, Func<string, string, bool> isModifiableAttribute)
        {
            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute)
            {
                // For relationship attributes, the first non-empty one that the callback accepts
                // decides the result on its own: its answer is returned directly and later
                // attributes are not examined.
                if (kvp.Value is EntityAttributeData entityAttributeData)
                {
                    if (entityAttributeData.EntityDatas.Length == 0)
                    {
                        continue;
                    }
                    // The child entity definition comes from the first item, assuming all items in
                    // one attribute share a definition.
                    string childEntityDef = entityAttributeData.EntityDatas[0].EntityDef( );

                    if (!isModifiableAttribute(childEntityDef, kvp.Key))
                    {
                        continue;
                    }

                    return entityAttributeData.isModified(checkedEntities);
                }
                else
                {
                    if (kvp.Value.isModified(checkedEntities))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal bool hadExplicitInitialValue(HashSet<EntityData> checkedEntities)
        {
            // A record already visited answers false, which ends cycles.
            if (checkedEntities.Contains( this ) )
            {
                return false;
            }
            checkedEntities.Add( this );

            return _hadExplicitInitialValue
                || _nameToAttribute.Values.OfType<EntityAttributeData>( )
                .Any( o => o.EntityDatas?.Any( e => e?.hadExplicitInitialValue(checkedEntities) ?? false ) ?? false );
        }

        public int FilledAttributeCount
        {
            get
            {
                // Counts every entry, including attributes with empty values and ones still marked
                // RequiresFill; GetFilledPaths uses it to decide whether a child contributes a
                // path.
                return _nameToAttribute.Count;
            }
        }

        public bool Filled()
        {
            return _filled;
        }

        public EntityData SetFilled()
        {
            // Also clears _cleared, undoing the mark that ClearAll leaves.
            _filled = true;
            _cleared = false;
            return this;
        }

        public EntityData SetUnfilled()
        {
            _filled = false;
            return this;
        }

        public EntityData SetUnchanged( Action<EntityData> onUnchanged, bool markFilled = true)
        {
            // Setters called inside the callback create attributes stamped Unchanged and skip fill
            // lookups; the previous change state and fill-check flag are put back once the
            // callback returns. Nesting works because each call saves and restores the state it
            // found.
            AttributeState startState = _currentChangeState;

            _currentChangeState = CommitData.AttributeState.Unchanged;
            _skipFillChecks = true;
            onUnchanged(this);
            _skipFillChecks = false;
            _currentChangeState = startState;

            if (markFilled)
            {
                _filled = true;
                _cleared = false;
            }

            return this;
        }

        public EntityData SetDefaults(Action<EntityData> onDefault, bool markFilled = true)
        {
            // Values written in the callback are stamped Defaulted, so they enter _modified and
            // count for IsNodeModified and PersistenceStates, but not for
            // IsNodeModifiedAndNotDefaulted.
            AttributeState startState = _currentChangeState;

            _currentChangeState = CommitData.AttributeState.Defaulted;
            _skipFillChecks = true;
            onDefault(this);
            _skipFillChecks = false;
            _currentChangeState = startState;

            if (markFilled)
            {
                _filled = true;
                _cleared = false;
            }

            return this;
        }

        public EntityData SetInitialExplicit( Action<EntityData> action )
        {
            // Writes initial values without marking the record filled or firing notifications, and
            // sets _hadExplicitInitialValue so HadExplicitInitialValue reports true for this
            // record and its ancestors in the graph.
            return SetInitial( (i) => {action(this); }, false, false, true );
        }
        public EntityData SetInitial(Action<EntityData> onInitial, bool markFilled = true, bool fireModifiedNotifications = false, bool markExplicit = false)
        {
            // Same stamping as the SetUnchanged callback overload, and it also exposes
            // _fireModifiedNotifications as true during the callback when requested, clearing it
            // afterwards.
            AttributeState startState = _currentChangeState;

            _currentChangeState = CommitData.AttributeState.Unchanged;
            _fireModifiedNotifications = fireModifiedNotifications;
            _skipFillChecks = true;
            onInitial(this);
            _skipFillChecks = false;
            _currentChangeState = startState;
            _fireModifiedNotifications = false;

            if (markFilled)
            {
                // markFilled is always true inside this branch.
                _filled = markFilled;
                _cleared = false;
            }

            if ( markExplicit )
            {
                _hadExplicitInitialValue = true;
            }

            return this;
        }

        public EntityData EntityDef(string entityDef)
        {
            _entityDef = entityDef;
            return this;
        }

        public string EntityDef()
        {
            return _entityDef;
        }

        public string TransformIdentifier()
        {
            // The identifier is stored as an ordinary string attribute, so it is change-tracked
            // and persisted like any other attribute.
            return String("TransformIdentifier");
        }

        public EntityData TransformIdentifier(string transformIdentifier)
        {
            String("TransformIdentifier", transformIdentifier);
            return this;
        }

        public long Id()
        {
            return _id;
        }

        public EntityData Id(long id)
        {
            // Attribute data gets serialized without an id, entityDatas are not nested inside of EntityAttributeData
            // so when we join those entityDatas we need to take the id.
            if (_id == 0 && id > 0)
            {
                // Example: a new record saved and then given Id(42) becomes unfilled, so a later
                // read of an attribute it doesn't hold fetches it from the hub; assigning an id to
                // a record that already had one keeps the fill flag.
                _filled = false;
            }

            _id = id;
            return this;
        }

        public long Instance()
        {
            return _instance;
        }

        public EntityData Instance(long instance)
        {
            _instance = instance;
            return this;
        }

        public long InstanceId()
        {
            return _instanceId;
        }

        public EntityData InstanceId(long instanceId)
        {
            _instanceId = instanceId;
            return this;
        }

        public EntityData PartitionId(long partitionId)
        {
            _partitionId = partitionId;
            return this;
        }

        public long PartitionId()
        {
            return _partitionId;
        }

        public EntityData DomainKey(string domainKey)
        {
            _domainKey = domainKey;
            return this;
        }

        public string DomainKey()
        {
            return _domainKey;
        }

        public EntityData LastRemoveInstance(long? lastRemoveInstance)
        {
            _lastRemoveInstance = lastRemoveInstance;
            return this;
        }

        public long? LastRemoveInstance()
        {
            return _lastRemoveInstance;
        }

        public EntityData AccessLevel(int? accessLevel)
        {
            // Only a real change raises AttributeModified, naming "AccessLevel".
            // _initialAccessLevel is left alone, so AccessLevelModified becomes true.
            if (_accessLevel != accessLevel)
            {
                _accessLevel = accessLevel;

                AttributedModifiedEventArgs eventArgs =
                    new AttributedModifiedEventArgs(this, this, null, "AccessLevel", null);
                AttributeModified?.Invoke(this, eventArgs);
            }

            return this;
        }

        public int? AccessLevel()
        {
            return _accessLevel;
        }

        public string HubPath()
        {
            return _hubPath;
        }

        public EntityData HubPath(string hubPath)
        {
            // The first non-empty path also becomes the baseline, so loading a path is not seen as
            // a change. Example: HubPath("a") on a fresh record sets both to "a"; a later
            // HubPath("b") makes HubPathModified true.
            _hubPath = hubPath;
            if (string.IsNullOrEmpty(_initialHubPath))
            {
                _initialHubPath = hubPath;
            }
            return this;
        }

        public EntityData InitialHubPath(string hubPath)
        {
            // Sets the baseline directly, for callers that already know the stored path.
            _initialHubPath = hubPath;
            return this;
        }

        public int? InitialAccessLevel()
        {
            return _initialAccessLevel;
        }

        public EntityData InitialAccessLevel(int? initialAccessLevel)
        {
            _initialAccessLevel = initialAccessLevel;
            return this;
        }

        public bool? HasRestrictedChildren()
        {
            return _hasRestrictedChildren;
        }

        public EntityData HasRestrictedChildren(bool hasRestrictedChildren)
        {
            _hasRestrictedChildren = hasRestrictedChildren;
            return this;
        }

        public EntityData SetHubPathModified()
        {
            // With the baseline cleared, HubPathModified is true whenever the current path is
            // non-empty, and the next HubPath call adopts its argument as the new baseline.
            _initialHubPath = null;
            return this;
        }

        /// <summary>
        ///
        /// ATTRIBUTE METHODS
        ///
        /// </summary>

        public bool IsString(string attributeName)
        {
            // HasAttribute may fill first; the indexer is safe because the attribute was just
            // found.
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is StringAttributeData;
        }

        public EntityData String(string name, string value)
        {
            // The lookup fills the record when needed, so the comparison below sees the stored
            // value and not an empty slot.
            StringAttributeData attribute = getAttributeData<StringAttributeData>(name);

            // A new attribute created with a null value is written without a notification.
            bool isNull = value == null;

            // Writing the value that is already current is a no-op, keeping the attribute's change
            // state.
            if (attribute == null
                || attribute.Value != value)
            {
                if (attribute == null)
                {
                    StringAttributeData newAttribute = new StringAttributeData(_currentChangeState, value, null);
                    setAttributeData(name, newAttribute, isNull);
                }
                else if (attribute.IsInitialValue(value))
                {
                    // Returning to the original value puts the Initial object itself back, so it
                    // regains its Unchanged state and leaves _modified.
                    setAttributeData(name, attribute.Initial);
                }
                else if (string.IsNullOrEmpty(value)
                    && attribute.ChangeState != CommitData.AttributeState.Unchanged
                    && attribute.Initial == null)
                {
                    // Clearing a changed attribute that has no Initial, for example one created as
                    // Modified on a new record, stamps the replacement Unchanged instead of
                    // Modified.
                    StringAttributeData newAttribute = new StringAttributeData(CommitData.AttributeState.Unchanged, value, attribute);
                    setAttributeData(name, newAttribute);
                }
                else
                {
                    // Normal edit: the new object keeps the old one as its base and takes the
                    // current change state.
                    StringAttributeData newAttribute = new StringAttributeData(_currentChangeState, value, attribute);
                    setAttributeData(name, newAttribute);
                }
            }

            return this;
        }

        public string String(string name)
        {
            // Reads through FormattedString, so a non-string attribute under this name comes back
            // as its text form rather than null.
            return FormattedString(name, null);
        }

        #region Format Attribute Methods
        public string FormattedString(string name, string format)
        {
            // Dispatches on the stored type. Example: a decimal 1.5 with format "0.00" gives
            // "1.50". Booleans ignore the format, and relationship attributes, absent names and
            // null values give null.
            if (tryGetAttribute(name, out AttributeData attribute))
            {
                if (attribute is StringAttributeData)
                {
                    return (attribute as StringAttributeData)?.Value;
                }
                else if (attribute is GuidAttributeData)
                {
                    return (attribute as GuidAttributeData)?.Value?.ToString(format);
                }
                else if (attribute is IntegerAttributeData)
                {
                    return (attribute as IntegerAttributeData)?.Value?.ToString(format);
                }
                else if (attribute is DecimalAttributeData)
                {
                    return (attribute as DecimalAttributeData)?.Value?.ToString(format);
                }
                else if (attribute is BooleanAttributeData)
                {
                    return (attribute as BooleanAttributeData)?.Value?.ToString();
                }
                else if (attribute is DateTimeAttributeData)
                {
                    return (attribute as DateTimeAttributeData)?.Value?.ToString(format);
                }
            }
            return null;
        }
        #endregion

        public bool IsTime(string attributeName)
        {
            // Time, Date and DateTime values share DateTimeAttributeData, so IsTime and IsDate
            // accept any date-time attribute regardless of its type tag.
            return IsDateTime(attributeName);
        }

        public EntityData Time(string name, DateTime? value)
        {
            return setDateTime(name, value, CommitData.AttributeType.Time);
        }

        public DateTime Time(string name)
        {
            // Returns the full stored DateTime, time of day included, and throws when the value is
            // absent or null.
            return DateTime(name);
        }

        public bool IsDate(string attributeName)
        {
            return IsDateTime(attributeName);
        }

        public EntityData Date(string name, DateTime? value)
        {
            return setDateTime(name, value, CommitData.AttributeType.Date);
        }

        public DateTime Date(string name)
        {
            // Drops the time of day; like DateTime(name) it throws when the value is missing.
            return DateTime(name).Date;
        }

        public DateTime DateOrDefault(string name, DateTime defaultValue)
        {
            // The fallback is truncated to its date as well.
            return DateTimeOrDefault(name, defaultValue).Date;
        }

        public bool IsDateTime(string attributeName)
        {
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is DateTimeAttributeData;
        }

        public EntityData DateTime(string name, DateTime? value)
        {
            return setDateTime(name, value, CommitData.AttributeType.DateTime);
        }

        public DateTime DateTime(string name)
        {
            DateTime? answer = getDateTime(name);
            if (answer == null)
            {
                // An absent attribute, a null value and an attribute of another type all throw
                // here.
                throw new NoDefinedValueAttributeException(name);
            }
            return (DateTime)answer;
        }

        public DateTime DateTimeOrDefault(string name, DateTime defaultValue)
        {
            DateTime? answer = getDateTime(name);

            if (answer == null)
            {
                return defaultValue;
            }

            return (DateTime)answer;
        }

        public DateTime? DateTimeOrNull(string name)
        {
            DateTime? answer = getDateTime(name);

            if (answer == null)
            {
                return null;
            }

            return answer;
        }

        private DateTime? getDateTime(string name)
        {
            // Fills when the attribute is absent or still requires filling; an attribute of
            // another type gives null.
            DateTimeAttributeData attribute = getAttributeData<DateTimeAttributeData>(name);

            return attribute?.Value;
        }

        private EntityData setDateTime(string name, DateTime? value, AttributeType attributeType)
        {
            DateTimeAttributeData attribute = getAttributeData<DateTimeAttributeData>(name);

            // The type tag is used only when a new object is built, so writing the same value
            // through Date instead of DateTime changes nothing.
            if (attribute == null || attribute.Value != value)
            {
                if (attribute == null)
                {
                    DateTimeAttributeData newAttribute = new DateTimeAttributeData(_currentChangeState, value, attributeType, null);
                    setAttributeData(name, newAttribute, value == null);
                }
                else if (attribute.IsInitialValue(value))
                {
                    // Returning to the original value restores the Initial object and its
                    // Unchanged state.
                    setAttributeData(name, attribute.Initial);
                }
                else
                {
                    DateTimeAttributeData newAttribute = new DateTimeAttributeData(_currentChangeState, value, attributeType, attribute);
                    setAttributeData(name, newAttribute);
                }
            }
            return this;
        }

        public EntityData Boolean(string name, bool? value)
        {
            // Follows the String setter rules, minus the special case for clearing an attribute
            // that has no Initial.
            BooleanAttributeData attribute = getAttributeData<BooleanAttributeData>(name);

            if (attribute == null
                || attribute.Value != value)
            {
                if (attribute == null)
                {
                    BooleanAttributeData newAttribute = new BooleanAttributeData(_currentChangeState, value, null);
                    setAttributeData(name, newAttribute, value == null);
                }
                else if (attribute.IsInitialValue(value))
                {
                    setAttributeData(name, attribute.Initial);
                }
                else
                {
                    BooleanAttributeData newAttribute = new BooleanAttributeData(_currentChangeState, value, attribute);
                    setAttributeData(name, newAttribute);
                }
            }

            return this;
        }

        public bool IsBoolean(string attributeName)
        {
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is BooleanAttributeData;
        }

        public bool Boolean(string name)
        {
            bool? answer = getBoolean(name);
            if (answer == null)
            {
                // Throws for both an absent attribute and a stored null.
                throw new NoDefinedValueAttributeException(name);
            }
            return (bool)answer;
        }

        public bool BooleanOrDefault(string name, bool defaultValue = false)
        {
            bool? answer = getBoolean(name);

            if (answer == null)
            {
                return defaultValue;
            }

            return (bool)answer;
        }

        public bool? BooleanOrNull(string name)
        {
            return getBoolean(name);
        }

        private bool? getBoolean(string name)
        {
            // tryGetAttribute may fill first; an absent attribute yields null.
            if (tryGetAttribute(name, out AttributeData attribute))
            {
                return (attribute as BooleanAttributeData).Value;
            }
            return null;
        }

        private decimal? round(string name, decimal? value, int? precision, MidpointRounding roundingMode = MidpointRounding.AwayFromZero)
        {
            // Null and zero pass through untouched and skip the entity definition lookup.
            if (value == null || value == 0)
            {
                return value;
            }
            // Only attributes whose definition has the Currency data type are rounded; any other
            // attribute, or one without a definition, keeps its value as given.
            EntityDefAttribute entityDefAttribute = getCompiledEntityDef( )?.GetAttribute(name);

            if(entityDefAttribute != null && entityDefAttribute.DataType == EntityAttributeDataType.Currency)
            {
                // Using an attribute level setting to determine precision. If not using new setting
                // continue as previously
                int? attributePrecision = null;
                // Walks this record and then its Parent chain for a CurrencyPrecisionOverride. A
                // record that holds the attribute with a null value does not stop the walk, since
                // IntegerOrNull gives no value.
                int depth = _maxPrecisionOverrideDepth;
                EntityData currentEntityData = this;
                while (currentEntityData != null
                    && !attributePrecision.HasValue
                    && depth-- > 0)
                {
                    if (currentEntityData.HasAttribute("CurrencyPrecisionOverride"))
                    {
                        attributePrecision = (int?)currentEntityData.IntegerOrNull("CurrencyPrecisionOverride");
                    }
                    // Entity may fill the current record while looking for Parent.
                    currentEntityData = currentEntityData.Entity("Parent");
                }

                // Using new attribute level approach, determine precision
                if (attributePrecision.HasValue
                    && attributePrecision != _maxPrecision)
                {
                    // Reached only when an override was found and differs from _maxPrecision, so
                    // an override of 9 leaves the amount exactly as given.
                    if (entityDefAttribute?.IgnoreCurrencyPrecision == BooleanType.True)
                    {
                        precision = _ignoreCurrencyPrecisionDigits;
                    }
                    else
                    {
                        // Precision comes from the argument, else from the definition for this
                        // record's CurrencyCode, else 9.
                        precision = precision ?? getCurrencyDefinition((String("CurrencyCode")))?.Precision() ?? _maxPrecision;
                        // The override can only lower precision. Example: currency precision 4
                        // with override 2 gives 2; override 5 with currency precision 2 stays 2; a
                        // negative override leaves precision unchanged.
                        precision = ( attributePrecision >= 0 && attributePrecision < precision ) ? attributePrecision : precision;
                    }

                    // The conversion rate defaults to 1.0 when the record has none, and the
                    // rounding itself is left to CurrencyConverter.RoundConverted.
                    decimal currencyRateToDocument = DecimalOrDefault("CurrencyRateToDocument", 1.0M);
                    value = CurrencyConverter.RoundConverted(value, currencyRateToDocument, precision, roundingMode);
                }
            }
            return value;
        }

        public EntityData Decimal(string name, decimal? value, int? precision, MidpointRounding roundingMode = MidpointRounding.AwayFromZero)
        {
            // Rounding happens before the comparison, so writing 1.004 over a stored 1.00 at
            // precision 2 is a no-op.
            value = round( name, value, precision, roundingMode );
 
            DecimalAttributeData attribute = getAttributeData<DecimalAttributeData>(name);

            // IsCurrentValue does the comparison rather than !=, so the attribute type decides
            // when two decimals count as the same.
            if (attribute == null || !attribute.IsCurrentValue(value))
            {
                if (attribute == null)
                {
                    DecimalAttributeData newAttribute = new DecimalAttributeData(_currentChangeState, value, null);
                    setAttributeData(name, newAttribute, value == null);
                }
                else if (attribute.IsInitialValue(value))
                {
                    setAttributeData(name, attribute.Initial);
                }
                else
                {
                    DecimalAttributeData newAttribute = new DecimalAttributeData(_currentChangeState, value, attribute);
                    setAttributeData(name, newAttribute);
                }
            }

            return this;
        }

        public EntityData Decimal(string name, decimal? value)
        {
            // No explicit precision, so currency attributes take theirs from the override and
            // currency lookups in round.
            return Decimal(name, value, null);
        }
        /// <summary>
        /// Cached per record on the first successful lookup; a null result is not cached, so the
        /// lookup repeats until a context can supply the definition.
        /// </summary>
        private ICompiledEntityDef _compiledEntityDef;
        private ICompiledEntityDef getCompiledEntityDef()
        {
            if (_compiledEntityDef == null)
            {
                // The thread's RuntimeContext is asked first and the HubInstance only when it has
                // no context or no definition.
                _compiledEntityDef = ThreadContext<RuntimeContext>.Current?.GetEntityDef(_entityDef)
                    ?? ThreadContext<HubInstance>.Current?.GetEntityDef(_entityDef);
            }
            return _compiledEntityDef;
        }

        private CurrencyDefinition getCurrencyDefinition(string currencyCode)
        {
            // Same lookup order as getCompiledEntityDef, but uncached.
            return ThreadContext<RuntimeContext>.Current?.GetCurrencyDefinition(currencyCode) 
                ?? ThreadContext<HubInstance>.Current?.GetCurrencyDefinition(currencyCode);
        }

        public EntityData Currency(string name, decimal? value)
        {
            // Identical to Decimal; whether rounding happens depends on the attribute definition,
            // not on this method.
            return Decimal( name, value);
        }



        public bool IsDecimal(string attributeName)
        {
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is DecimalAttributeData;
        }

        public decimal? InitialDecimalOrDefault(string attributeName, decimal? defaultValue)
        {
            // Absent attributes and non-decimal ones return the default.
            if (!IsDecimal(attributeName))
            {
                return defaultValue;
            }
            DecimalAttributeData decimalAttributeData = _nameToAttribute[attributeName] as DecimalAttributeData;

            // Reports the value from before any edit. Example: loaded 10, edited to 12 gives 10; a
            // value that was never edited gives its current value.
            if (decimalAttributeData.Initial != null)
            {
                return ((DecimalAttributeData)decimalAttributeData.Initial).Value;
            }
            else
            {
                return decimalAttributeData.Value;
            }
        }

        public decimal Decimal(string name)
        {
            // Throws when absent, null, or stored as another type.
            decimal? answer = getDecimal(name);
            if (answer == null)
            {
                throw new NoDefinedValueAttributeException(name);
            }
            return (decimal)answer;
        }

        public decimal Currency(string name)
        {
            // Reads exactly like Decimal; no rounding or conversion happens on read.
            decimal? answer = getCurrency(name);
            if (answer == null)
            {
                throw new NoDefinedValueAttributeException(name);
            }
            return (decimal)answer;
        }

        public decimal DecimalOrDefault(string name, decimal defaultValue = 0m)
        {
            decimal? answer = getDecimal(name);

            if (answer == null)
            {
                return defaultValue;
            }

            return (decimal)answer;
        }

        public decimal? DecimalOrNull(string name)
        {
            return getDecimal(name);
        }

        public decimal CurrencyOrDefault(string name, decimal defaultValue = 0m)
        {
            decimal? answer = getCurrency(name);

            if (answer == null)
            {
                return defaultValue;
            }

            return (decimal)answer;
        }

        private decimal? getDecimal(string name)
        {
            if (tryGetAttribute(name, out AttributeData attribute))
            {
                // A value stored as another type gives null here and not an error.
                return (attribute as DecimalAttributeData)?.Value;
            }
            return null;
        }

        private decimal? getCurrency(string name)
        {
            return getDecimal(name);
        }

        /// <summary>
        /// INTEGERS
        /// </summary>
        public EntityData Integer(string name, long? value)
        {
            // The lookup passes tryFill false, so setting an integer on an unfilled stored record
            // never fills it first, unlike the String and Decimal setters.
            IntegerAttributeData attribute = getAttributeData<IntegerAttributeData>(name, false);

            if (attribute == null || attribute.Value != value)
            {
                if (attribute == null)
                {
                    IntegerAttributeData newAttribute = new IntegerAttributeData(_currentChangeState, value, null);
                    setAttributeData(name, newAttribute, value == null);
                }
                else if (attribute.IsInitialValue(value))
                {
                    setAttributeData(name, attribute.Initial);
                }
                else
                {
                    IntegerAttributeData newAttribute = new IntegerAttributeData(_currentChangeState, value, attribute);
                    setAttributeData(name, newAttribute);
                }
            }

            return this;
        }

        public bool IsInteger(string attributeName)
        {
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is IntegerAttributeData;
        }

        public long Integer(string name)
        {
            long? answer = getInteger(name);
            if (answer == null)
            {
                throw new NoDefinedValueAttributeException(name);
            }
            return (long)answer;
        }

        public long IntegerOrDefault(string name, long defaultValue)
        {
            long? answer = getInteger(name);

            if (answer == null)
            {
                return defaultValue;
            }

            return (long)answer;
        }

        public long? IntegerOrNull(string name)
        {
            long? answer = getInteger(name);

            if (answer == null)
            {
                return null;
            }

            return answer;
        }

        private long? getInteger(string name)
        {
            // Reading can fill the record, although writing does not.
            if (tryGetAttribute(name, out AttributeData attribute))
            {
                return (attribute as IntegerAttributeData)?.Value;
            }
            return null;
        }

        /// <summary>
        /// GUIDS
        /// </summary>

        public EntityData Guid(string name, Guid? value)
        {
            // Like the Integer setter, this lookup never fills the record.
            GuidAttributeData attribute = getAttributeData<GuidAttributeData>(name, false);

            if (attribute == null
                || attribute.Value != value)
            {
                if (attribute == null)
                {
                    GuidAttributeData newAttribute = new GuidAttributeData(_currentChangeState, value, null);
                    setAttributeData(name, newAttribute, value == null);
                }
                else if (attribute.IsInitialValue(value))
                {
                    setAttributeData(name, attribute.Initial);
                }
                else
                {
                    GuidAttributeData newAttribute = new GuidAttributeData(_currentChangeState, value, attribute);
                    setAttributeData(name, newAttribute);
                }
            }

            return this;
        }

        public bool IsGuid(string attributeName)
        {
            return HasAttribute(attributeName) && _nameToAttribute[attributeName] is GuidAttributeData;
        }

        public Guid Guid(string name)
        {
            Guid? answer = getGuid(name);
            if (answer == null)
            {
                throw new NoDefinedValueAttributeException(name);
            }
            return (Guid)answer;
        }

        public Guid GuidOrDefault(string name, Guid defaultValue)
        {
            Guid? answer = getGuid(name);
            if (answer == null)
            {
                return defaultValue;
            }
            return (Guid)answer;
        }

        private Guid? getGuid(string name)
        {
            // Reading uses the filling lookup with the default tryFill.
            GuidAttributeData attribute = getAttributeData<GuidAttributeData>(name);

            return attribute?.Value;
        }

        public bool HasAttribute(string name, bool tryFill = true)
        {
            // True only for an attribute that is present and not marked RequiresFill; with tryFill
            // it may fill first and then accepts whatever the fill produced.
            return tryGetAttribute(name, out AttributeData attributeData, tryFill);
        }

        public bool IsEmpty(string name)
        {
            // Absent attributes count as empty, and the lookup may fill first.
            return !tryGetAttribute(name, out AttributeData attributeData) || attributeData.IsEmpty;
        }

        public bool IsEmpty(string name, bool treatEmptyStringAsEmpty)
        {
            // With the flag set, a string attribute holding "" also counts as empty.
            return !tryGetAttribute(name, out AttributeData attributeData)
                || attributeData.IsEmpty
                    || ( treatEmptyStringAsEmpty
                        && attributeData is StringAttributeData sad
                        && string.IsNullOrEmpty( sad.Value ) );
        }

        public bool NeedsFill(string name)
        {
            // Never fills: true when the attribute is absent or still requires filling.
            return !tryGetAttribute(name, out AttributeData attributeData, false);
        }

        public AttributeState AttributeState(string attributeName)
        {
            // Direct read without filling; absent attributes report Unchanged.
            if (_nameToAttribute.TryGetValue(attributeName, out AttributeData attributeData))
            {
                return attributeData.ChangeState;
            }
            else
            {
                return CommitData.AttributeState.Unchanged;
            }
        }

        public void Join(EntityData newer, bool includeEntityData = true,
            AttributeState newAttributeCurrentChangeState = CommitData.AttributeState.Unchanged, bool setFilled = true, bool skipExistingAttributes = false)
        {
            // Each call gets a fresh JoinSet, so traversal and id deduplication cover exactly one
            // merge.
            JoinSet joinSet = new JoinSet();
            join(newer, joinSet, includeEntityData, newAttributeCurrentChangeState, setFilled, skipExistingAttributes);
        }

        private enum JoinInstanceType : byte
        {
            Older = 0,
            Newer = 1,
            Equal = 2
        }

        /// <summary>
        /// Bookkeeping for one merge. Traversed holds every record visited, Keyed the first record
        /// seen for each positive id, and Source, created on first use, maps a record from the
        /// incoming graph to the local record it was merged into.
        /// </summary>
        private class JoinSet
        {
            public Dictionary<long, EntityData> Keyed { get; protected set; }
            public Dictionary<EntityData, EntityData> Source { get; protected set; }
            public HashSet<EntityData> Traversed { get; protected set; }

            public JoinSet()
            {
                Keyed = new Dictionary<long, EntityData>();
                Traversed = new HashSet<EntityData>();
            }

            /// <summary>
            /// Unstored records (id 0) are never added to Keyed, so they only match there by the
            /// entry under key 0 being absent.
            /// </summary>
            public bool HasKeyd(EntityData entityData)
            {
                return Keyed.ContainsKey(entityData.Id());
            }

            public bool HasTraversed(EntityData entityData)
            {
                return Traversed.Contains(entityData);
            }

            public EntityData GetKeyed(EntityData entityData)
            {
                return Keyed[entityData.Id()];
            }

            /// <summary>
            /// The first record registered for an id wins. Example: if local A with id 7 is added
            /// before incoming B with id 7, GetKeyed(B) returns A.
            /// </summary>
            public void Add(EntityData entityData, EntityData source = null)
            {
                Traversed.Add(entityData);
                if (entityData.Id() > 0)
                {
                    if (!Keyed.ContainsKey(entityData.Id()))
                    {
                        Keyed[entityData.Id()] = entityData;
                    }
                }

                if (source != null)
                {
                    if (Source == null)
                    {
                        Source = new Dictionary<EntityData, EntityData>();
                    }
                    Source[source] = entityData;
                }
            }
        }

        /// <summary>
        /// Set while this record is in the middle of a join, so a second join reaching the same
        /// record by another route returns immediately.
        /// </summary>
        private bool _joining;

        /// <summary>
        /// Copies newer's attributes into this record, recursing into stored children matched by
        /// id. Local scalar edits survive an unchanged incoming value, local-only children are
        /// kept, and ids are deduplicated across the merge through the JoinSet.
        /// </summary>
        private void join(EntityData newer, JoinSet joinSet, bool includeEntityData = true,
            AttributeState newAttributeCurrentChangeState = CommitData.AttributeState.Unchanged, bool setFilled = true, bool skipExistingAttributes = false) // include entitydatas as well (expensive) so we don't want to always do it
        {
            // Registering on entry lets later references to this record, or to any record with its
            // id, resolve to it.
            if (joinSet.HasTraversed(this))
            {
                return;
            }
            joinSet.Add(this);

            if (this == newer)
            {
                return;
            }

            if (_joining)
            {
                return;
            }

            _joining = true;

            AttributeState startState = _currentChangeState;
            // Attributes copied from newer are stamped with the requested state; Unchanged suits
            // data fresh from the store.
            _currentChangeState = newAttributeCurrentChangeState;  // Modified, Unchanged

            // Fills are disabled on both records so reading newer and writing this cannot trigger
            // fetches mid-merge; both flags are restored afterwards.
            bool startNewSkipFillChecks = newer._skipFillChecks;
            bool startSkipFillChecks = _skipFillChecks;
            newer._skipFillChecks = true;
            _skipFillChecks = true;

            // The snapshot protects the loop if newer's dictionary changes during the recursive
            // joins below.
            foreach (KeyValuePair<string, AttributeData> kvp in newer._nameToAttribute.ToList())
            {
                if (skipExistingAttributes && _nameToAttribute.ContainsKey(kvp.Key))
                {
                    continue;
                }

                if (kvp.Value is EntityAttributeData)
                {
                    // With includeEntityData false, relationship attributes are skipped completely
                    // and keep their local contents.
                    if (includeEntityData == true)
                    {
                        // Local children are read without filling, so only what is already loaded
                        // takes part in the match.
                        getEntityItems(kvp.Key, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, false, false);

                        EntityAttributeData entityAttributeData = kvp.Value as EntityAttributeData;
                        List<EntityData> editedItems = new List<EntityData>();
                        List<EntityAttributeDataItemState> editedStates = new List<EntityAttributeDataItemState>();

                        for (int i = 0; i < entityAttributeData.EntityDatas.Length; i++)
                        {
                            EntityData item = entityAttributeData.EntityDatas[i];
                            EntityAttributeDataItemState state = entityAttributeData.States[i];
                            EntityData originalItem = item;
                            EntityAttributeDataItemState originalState = state;

                            // Only stored children are matched, by id; with duplicate ids, the
                            // last local match wins.
                            if (item.Id() != 0)
                            {  // if this is a stored item (not new)
                                EntityData matchedItem = null;
                                EntityAttributeDataItemState matchedState = EntityAttributeDataItemState.Default;
                                for (int j = 0; j < entityDatas.Length; j++)
                                {
                                    if (entityDatas[j].Id() == item.Id())
                                    {
                                        matchedItem = entityDatas[j];
                                        matchedState = states[j];
                                    }
                                }

                                // The recursive join is always an Unchanged, filling, full join,
                                // whatever options this call received.
                                if (matchedItem != null)
                                {  // if we found the matched item in our children data
                                    // Join recursively.
                                    matchedItem.join(item, joinSet, true, CommitData.AttributeState.Unchanged, true, false);
                                    // we found it, let's choose it (the one in the newer is Unchanged from a past action, let's ignore that)
                                    item = matchedItem;
                                    // The local item's state is kept for a matched child.
                                    originalState = matchedState;
                                }
                            }

                            // The item is resolved through Keyed, so a matched child, which
                            // registered itself under its id during the recursive join, ends up as
                            // the local record in the list, and one record stands for each id
                            // across the whole graph.
                            if (joinSet.HasKeyd(originalItem))
                            {
                                originalItem = joinSet.GetKeyed(originalItem);
                            }

                            editedItems.Add(originalItem);
                            editedStates.Add(originalState);
                        }

                        // see if we have added any children locally that didn't exist inthe newer
                        for (int i = 0; i < entityDatas.Length; i++)
                        {
                            // Local-only children are kept: unstored ones (id 0) are always
                            // appended, while stored ones are appended only when Added and not
                            // already present. Example: local [A(id 0), B(id 5, Added), C(id 6,
                            // Existing)] against an incoming list without them keeps A and B and
                            // drops C.
                            EntityData item = entityDatas[i];
                            EntityAttributeDataItemState state = states[i];

                            if (item._id == 0)
                            {
                                // a new item we created that hasnt been stored in the db yet, keep it appended
                                editedItems.Add(item);
                                editedStates.Add(state);
                            }
                            else if (state == EntityAttributeDataItemState.Added)
                            {
                                // a item we've added locally already committed in the db, but isnt in the in the newer join
                                bool alreadyExists = false;
                                for (int j = 0; j < editedItems.Count; j++)
                                {
                                    if (editedItems[j]._id == item._id)
                                    {
                                        alreadyExists = true;
                                        break;
                                    }
                                }

                                if (!alreadyExists)
                                {
                                    editedItems.Add(item);
                                    editedStates.Add(state);
                                }
                            }
                        }

                        // Goes through setEntityItems, which is a no-op when the merged list
                        // equals the current one.
                        setEntityItems(kvp.Key, editedItems.ToArray(), editedStates.ToArray());
                    }
                }
                else
                {
                    // Scalars: newer's value is taken unless the local one is modified and newer's
                    // is not. Example: local edit 12 against incoming unchanged 10 keeps 12;
                    // incoming modified 11 replaces it.
                    AttributeData currentAttributeData = null;
                    tryGetAttribute(kvp.Key, out currentAttributeData, false);
                    if (currentAttributeData == null
                        || (!currentAttributeData.IsModified)
                            || (currentAttributeData.IsModified && kvp.Value.IsModified))
                    {
                        // Reused as is when its state already matches; otherwise cloned with this
                        // record's stamping state.
                        if (kvp.Value.ChangeState == _currentChangeState)
                        {
                            setAttributeData(kvp.Key, kvp.Value);
                        }
                        else
                        {
                            AttributeData clone = kvp.Value.Clone(_currentChangeState, this);
                            setAttributeData(kvp.Key, clone);
                        }
                    }
                }
            }

            newer._skipFillChecks = startNewSkipFillChecks;
            _skipFillChecks = startSkipFillChecks;
            _currentChangeState = startState;

            // An unfilled record adopts newer's fill flag; a filled one stays filled.
            if (_filled == false && setFilled)
            {
                _filled = newer._filled;
            }

            // Only an Unchanged join moves the hub path baseline. Example: local "a" with baseline
            // "a" and newer "b" makes both "b"; local "x" with baseline "a" keeps "x" but moves
            // the baseline to "b", so it stays modified.
            if (newAttributeCurrentChangeState == CommitData.AttributeState.Unchanged)
            {
                if (_hubPath == _initialHubPath
                    && !string.IsNullOrEmpty(newer._hubPath))
                {
                    _hubPath = newer._hubPath;
                }
                _initialHubPath = newer._hubPath;
            }

            // A non-null incoming access level replaces the local one, and becomes the baseline
            // only in an Unchanged join.
            if (newer._accessLevel.HasValue && newer._accessLevel != _accessLevel)
            {
                _accessLevel = newer._accessLevel;
                if (newAttributeCurrentChangeState == CommitData.AttributeState.Unchanged)
                {
                    _initialAccessLevel = _accessLevel;
                }
            }

            // pre-join optimization, upstream updates the versions?
            if (newer._instance > _instance)
            {
                // Instance and instance id only move forward, so an older copy cannot roll them
                // back.
                _instance = newer._instance;
            }

            if (newer._instanceId > _instanceId)
            {
                _instanceId = newer._instanceId;
            }

            _joining = false;
        }

        public void JoinMissingAndModified(EntityData toJoin)
        {
            JoinSet joinSet = new JoinSet();
            // Fresh JoinSet per call, as in Join.
            joinMissingAndModified(toJoin, joinSet);
        }

        /// <summary>
        /// Merges toJoin into this record while keeping local data: incoming scalars are taken only
        /// when they are modified and differ locally, or when the local record lacks them. Child
        /// lists are rebuilt only when they differ, pairing items by areMissingMatch instead of by
        /// id alone.
        /// </summary>
        private void joinMissingAndModified(EntityData toJoin, JoinSet joinSet)
        {
            if (joinSet.HasTraversed(this))
            {
                return;
            }
            // Registers toJoin as a source for this record, which also guarantees Source is
            // non-null further down.
            joinSet.Add(this, toJoin);

            if (this == toJoin)
            {
                return;
            }

            if (_joining)
            {
                return;
            }

            _joining = true;

            // For the same instance, this record adopts toJoin's stamping state. It is not
            // restored at the end, so it stays in effect for later writes on this record.
            if (Instance() == toJoin.Instance())
            {
                // if were processing this type, we might as well get whatever toCommit knows about
                // as opposed to just what it didn't have in more recent commits
                _currentChangeState = toJoin._currentChangeState;
            }

            bool startNewSkipFillChecks = toJoin._skipFillChecks;
            bool startSkipFillChecks = _skipFillChecks;
            toJoin._skipFillChecks = true;
            _skipFillChecks = true;

            foreach (KeyValuePair<string, AttributeData> kvp in toJoin._nameToAttribute.ToList())
            {
                if (kvp.Value is EntityAttributeData entityAttributeData)
                {
                    getEntityItems(kvp.Key, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, false, false);

                    // The list is rebuilt when the counts differ or any position pairs two records
                    // that areMissingMatch does not consider the same.
                    bool hasMissingAttribute = false;

                    if (entityDatas.Length != entityAttributeData.EntityDatas.Length)
                    {
                        hasMissingAttribute = true;
                    }
                    else
                    {
                        for (int i = 0; i < entityDatas.Length; i++)
                        {
                            if (!areMissingMatch(entityDatas[i], entityAttributeData.EntityDatas[i]))
                            {
                                hasMissingAttribute = true;
                                break;
                            }
                        }
                    }

                    if (hasMissingAttribute)
                    {
                        List<EntityData> editedItems = new List<EntityData>();
                        List<EntityAttributeDataItemState> editedStates = new List<EntityAttributeDataItemState>();

                        for (int i = 0; i < entityAttributeData.EntityDatas.Length; i++)
                        {
                            EntityData sourceItem = entityAttributeData.EntityDatas[i];
                            EntityAttributeDataItemState sourceState = entityAttributeData.States[i];
                            EntityData matchedItem = null;
                            EntityAttributeDataItemState matchedState = EntityAttributeDataItemState.Default;

                            // Each incoming item takes the first local item that matches it.
                            for (int j = 0; j < entityDatas.Length; j++)
                            {
                                if (areMissingMatch(entityDatas[j], sourceItem))
                                {
                                    matchedItem = entityDatas[j];
                                    matchedState = states[j];
                                    break;
                                }
                            }

                            // The added item is chosen separately from any match: a record already
                            // merged from a source wins, then the first record keyed by its
                            // positive id, then for unstored records a traversed record that
                            // matches by index key or record key.
                            EntityData keyedSourceItem = sourceItem;
                            EntityAttributeDataItemState keyedSourceState = sourceState;

                            if (matchedItem != null)
                            {  // if we found the matched item in our children data
                               // Join recursively.
                                matchedItem.joinMissingAndModified(sourceItem, joinSet);
                                // we found it, let's choose it (the one in the newer is Unchanged from a past action, let's ignore that)
                                sourceItem = matchedItem;
                                keyedSourceState = matchedState;
                            }

                            EntityData dupSourceItem = null;
                            if (joinSet.Source.TryGetValue(keyedSourceItem, out dupSourceItem))
                            {
                                keyedSourceItem = dupSourceItem;
                            }
                            else if (keyedSourceItem.Id() > 0)
                            {
                                if (joinSet.HasKeyd(keyedSourceItem))
                                {
                                    keyedSourceItem = joinSet.GetKeyed(keyedSourceItem);
                                }
                            }
                            else
                            {
                                bool foundIt = false;
                                foreach (EntityData traversed in joinSet.Traversed)
                                {
                                    if (areMissingMatch(keyedSourceItem, traversed))
                                    {
                                        keyedSourceItem = traversed;
                                        break;
                                    }
                                }
                                if (foundIt == false
                                    && joinSet.HasKeyd(keyedSourceItem))
                                {
                                    keyedSourceItem = joinSet.GetKeyed(keyedSourceItem);
                                }
                            }

                            // The local state is used only when a match was found; otherwise the
                            // incoming item's state is kept.
                            editedItems.Add(keyedSourceItem);
                            editedStates.Add(keyedSourceState);
                        }

                        // see if we have added any children locally that didn't exist inthe newer
                        for (int i = 0; i < entityDatas.Length; i++)
                        {
                            // Unstored and Added local children that nothing in the rebuilt list
                            // matches are appended, so local additions survive the merge.
                            EntityData item = entityDatas[i];
                            EntityAttributeDataItemState state = states[i];

                            if (item._id == 0
                                || state == EntityAttributeDataItemState.Added)
                            {
                                bool alreadyExists = false;
                                // a item we've added locally already committed in the db, but isnt in the in the newer join
                                for (int j = 0; j < editedItems.Count; j++)
                                {
                                    if (areMissingMatch(item, editedItems[j]))
                                    {
                                        alreadyExists = true;
                                        break;
                                    }
                                }

                                if (!alreadyExists)
                                {
                                    editedItems.Add(item);
                                    editedStates.Add(state);
                                }
                            }
                        }
                        // The rebuilt list is written under Unchanged, so the merge itself is not
                        // recorded as a user edit.
                        AttributeState saveState = _currentChangeState;
                        _currentChangeState = CommitData.AttributeState.Unchanged;
                        setEntityItems(kvp.Key, editedItems.ToArray(), editedStates.ToArray());
                        _currentChangeState = saveState;
                    }
                    else
                    {
                        // Same-shaped lists: items at the same position with equal ids are merged
                        // recursively, and two unstored items (both id 0) count as equal here.
                        for (int i = 0; i < entityDatas.Length; i++)
                        {
                            if (entityDatas[i].Id() == entityAttributeData.EntityDatas[i].Id())
                            {
                                entityDatas[i].joinMissingAndModified(entityAttributeData.EntityDatas[i], joinSet);
                            }
                        }
                    }
                }
                else
                {
                    AttributeData currentAttributeData = null;
                    tryGetAttribute(kvp.Key, out currentAttributeData, false);
                    // Example: incoming modified 11 over local 10 is taken; incoming modified 10
                    // over local 10 is skipped; an incoming unchanged value fills the attribute
                    // only when the local record lacks it.
                    if ((kvp.Value.IsModified
                        && (currentAttributeData == null || !currentAttributeData.HasCurrentValue(kvp.Value)))
                        || (!kvp.Value.IsModified && currentAttributeData == null))
                    {
                        if (kvp.Value.ChangeState == _currentChangeState)
                        {
                            setAttributeData(kvp.Key, kvp.Value);
                        }
                        else
                        {
                            // Clones are stamped Unchanged whatever this record's stamping state
                            // is.
                            AttributeData clone = kvp.Value.Clone(CommitData.AttributeState.Unchanged, this);
                            setAttributeData(kvp.Key, clone);
                        }

                    }
                }
            }

            toJoin._skipFillChecks = startNewSkipFillChecks;
            _skipFillChecks = startSkipFillChecks;

            // Access level is copied without moving its baseline, so a different incoming level
            // shows up as a change.
            if (toJoin._accessLevel.HasValue && toJoin._accessLevel != _accessLevel)
            {
                _accessLevel = toJoin._accessLevel;
            }

            // pre-join optimization, upstream updates the versions?
            if (toJoin._instance > _instance)
            {
                _instance = toJoin._instance;
            }

            if (toJoin._instanceId > _instanceId)
            {
                _instanceId = toJoin._instanceId;
            }

            // The index key is copied only when toJoin has one, so a local key is never wiped.
            if (toJoin._indexKey.HasValue)
            {
                _indexKey = toJoin._indexKey;
            }

            _joining = false;
        }

        private bool areMissingMatch(EntityData left, EntityData right)
        {
            // Stored records match on equal ids.
            if (left.Id() > 0 && left.Id() == right.Id())
            {
                return true;
            }

            // Could be serialized differently or if edit session, it is in fact the same object
            if (left.Id() == 0
                && right.Id() == 0)
            {
                // Two unstored records match when both carry the same index key.
                if (left.IndexKey().HasValue)
                {
                    if(right.IndexKey().HasValue)
                    {
                        if (left.IndexKey().Value == right.IndexKey().Value)
                        {
                            return true;
                        }
                    }
                }
            }

            // are we joining a node created when it was not in a grid (i.e. not remote deleted) around when it is in the grid again
            if (left.Id() == 0 
                && right.Id() == 0
                && !string.IsNullOrEmpty(left.String("__RecordKey"))
                && left.String("__RecordKey") == right.String("__RecordKey"))
            {
                // Two unstored records also match on an equal, non-empty __RecordKey string;
                // reading it cannot fill, because both ids are zero.
                return true;
            }
            return false;

        }

        // AttributeStates
        public bool IsAttributeModified(string name)
        {
            // Direct read without filling; the visited set starts with this record so a child
            // pointing back at it is not checked again.
            _nameToAttribute.TryGetValue(name, out AttributeData attribute);
            if (attribute == null)
            {
                return false;
            }
            else
            {
                return attribute.isModified(EnumerableExtensions.ToHashSetGalnelio(this.Yield()));
            }
        }

        public bool HasModifiedPath(IEnumerable<string> paths)
        {
            // A dotted path resolves partially without filling, then each chain is walked back to
            // the root, checking at each record the attribute named by its next segment. Example:
            // "Lines.Amount" checks each line's Amount and then the root's Lines attribute, so a
            // changed Lines list counts too; with no lines, only the root's Lines is checked.
            bool isModified = false;
            foreach (string path in paths)
            {
                if (path.Contains("."))
                {
                    PartialResolveWithChain(path, chains =>
                    {
                        foreach (EntityDataChain chain in chains)
                        {
                            EntityDataChain current = chain;

                            while (current != null)
                            {
                                if (current.EntityData._nameToAttribute.TryGetValue(current.NextSegment, out AttributeData attribute))
                                {
                                    if (attribute.ChangeState != CommitData.AttributeState.Unchanged)
                                    {
                                        isModified = true;
                                        // The return only leaves the callback; isModified is
                                        // checked right after the resolve call.
                                        return;
                                    }
                                }
                                current = current.Previous;
                            }
                        }
                    }, true, false);
                    if(isModified)
                    {
                        return isModified;
                    }
                }
                else
                {
                    // Any state other than Unchanged counts, so Defaulted does too.
                    if (_nameToAttribute.TryGetValue(path, out AttributeData attribute)
                        && attribute.ChangeState != CommitData.AttributeState.Unchanged)
                    {
                        return true;
                    }
                }
            }
            return isModified;
        }

        public AttributeType AttributeType(string attributeName)
        {
            // Reads the dictionary directly: no fill, and an absent name throws
            // KeyNotFoundException.
            return _nameToAttribute[attributeName].Type;
        }

        public AttributeType? TryAttributeType(string attributeName)
        {
            // May fill first, and returns null when the attribute is absent.
            if (!HasAttribute(attributeName))
            {
                return null;
            }

            return AttributeType(attributeName);
        }

        // Used for Http Persistance
        public IEnumerable<AttributePersistenceState> PersistenceStates(HashSet<EntityData> invalidated = null)
        {
            // Lazy sequence. A new record reports every attribute as Add; a stored one reports
            // Defaulted and Modified attributes with their own persistence type, plus relationship
            // attributes that contain changes.
            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute)
            {
                if (_id == 0 ||
                    kvp.Value.ChangeState == CommitData.AttributeState.Defaulted ||
                    kvp.Value.ChangeState == CommitData.AttributeState.Modified ||
                    (kvp.Value is EntityAttributeData && doesEntityAttributeContainModified(kvp.Value as EntityAttributeData, invalidated)))
                {
                    PersistenceType persistenceType = _id == 0 ? PersistenceType.Add : kvp.Value.PersistenceType();
                    AttributePersistenceState persistenceState = new AttributePersistenceState(kvp.Key, kvp.Value.Type, persistenceType);
                    yield return persistenceState;
                }
            }
        }

        private bool doesEntityAttributeContainModified (EntityAttributeData entityAttributeData, HashSet<EntityData> invalidated)
        {
            // With no invalidated set, the relationship's own IsModified decides; with one, the
            // attribute qualifies only when it holds a record from that set.
            if ( invalidated == null )
            {
                return entityAttributeData.IsModified;
            }

            return entityAttributeData.EntityDatas.Any(e => invalidated.Contains(e));
        }

        public void RevertChanges(EntityData initialValueSource = null)
        {
            // Only Modified attributes are reverted; Defaulted ones stay as they are.
            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute.ToList())
            {
                if (kvp.Value.ChangeState == CommitData.AttributeState.Modified)
                {
                    // When the attribute has no Initial, the one held by initialValueSource under
                    // the same name is used; checking that source may fill it.
                    AttributeData initialAttributeValue = kvp.Value.Initial == null && initialValueSource?.HasAttribute(kvp.Key) == true
                        ? initialValueSource._nameToAttribute[kvp.Key].Initial : kvp.Value.Initial;

                    if (initialAttributeValue == null)
                    {
                        // With no original value anywhere, the attribute is dropped without
                        // bookkeeping or notification.
                        UntrackedEmpty(kvp.Key);
                    }
                    else
                    {
                        AttributeData clone = initialAttributeValue.Clone(CommitData.AttributeState.Unchanged, this);
                        setAttributeData(kvp.Key, clone);
                    }
                }
            }
            // Stamping is left at Unchanged afterwards, and the hub path and access level return
            // to their baselines.
            _currentChangeState = CommitData.AttributeState.Unchanged;
            _hubPath = _initialHubPath;
            _accessLevel = _initialAccessLevel;
        }

        // used in Http Persistance to reset all data after a save 
        // this method assumes that the current items were processed properly
        public EntityData SetUnchanged()
        {
            // Defaulted and Modified attributes are cloned as Unchanged, which takes them out of
            // _modified; the hub path and access level baselines then move up to the current
            // values.
            AttributeState startState = _currentChangeState;
            _currentChangeState = CommitData.AttributeState.Unchanged;

            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute.ToList())
            {
                // Just make all modified into Unchanged
                if (kvp.Value.ChangeState == CommitData.AttributeState.Defaulted
                    || kvp.Value.ChangeState == CommitData.AttributeState.Modified)
                {
                    AttributeData newAttributeData = kvp.Value.Clone(CommitData.AttributeState.Unchanged, this);
                    setAttributeData(kvp.Key, newAttributeData);
                }
            }
            _currentChangeState = startState;

            _initialHubPath = _hubPath;
            _initialAccessLevel = _accessLevel;

            return this;
        }

        // Entity Attributes
        public EntityData NewEntity(string name, string entityDef)
        {
            // The child has id 0, so it never fills, and it is appended with the Added state;
            // looking up the existing items may fill this record first.
            EntityData entityData = new EntityData();
            entityData.EntityDef(entityDef);

            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states);
            EntityData[] newEntities = new EntityData[entityDatas.Length + 1];
            EntityAttributeDataItemState[] newStates = new EntityAttributeDataItemState[states.Length + 1];

            Array.Copy(entityDatas, newEntities, entityDatas.Length);
            Array.Copy(states, newStates, states.Length);

            newEntities[entityDatas.Length] = entityData;
            newStates[states.Length] = EntityAttributeDataItemState.Added;

            setEntityItems(name, newEntities, newStates);

            return entityData;
        }

        public void EmptyEntityAttributes(string[] names)
        {
            // A null or empty list does nothing.
            if (names == null || names.Length == 0)
            {
                return;
            }
            foreach (string name in names)
            {
                if (_nameToAttribute.ContainsKey(name))
                {
                    // Only attributes already present are replaced by an empty, Unchanged list
                    // with no notification, so no Removed markers are produced, unlike Replace.
                    setAttributeData(name, new EntityAttributeData(name, this, CommitData.AttributeState.Unchanged, new EntityData[0], new EntityAttributeDataItemState[0], null), true);
                }
            }
        }

        public EntityData Empty(string name)
        {
            // hack: this is to avoid creating a new complex attribute if we are just
            // going to delete it anyway.  It should be fine because emptying an attribute
            // doesn't really require filling
            bool startSkipFillChecks = _skipFillChecks;
            // Each type is cleared through its own setter, so the usual change tracking applies;
            // absent attributes are left absent.
            _skipFillChecks = true;
            if (tryGetAttribute(name, out AttributeData attributeData))
            {
                if (attributeData is BooleanAttributeData)
                {
                    Boolean(name, null);
                }
                else if (attributeData is DateTimeAttributeData)
                {
                    DateTime(name, null);
                }
                else if (attributeData is DecimalAttributeData)
                {
                    Decimal(name, null);
                }
                else if (attributeData is EntityAttributeData)
                {
                    Replace(name, new EntityData[0]);
                }
                else if (attributeData is GuidAttributeData)
                {
                    Guid(name, null);
                }
                else if (attributeData is IntegerAttributeData)
                {
                    Integer(name, null);
                }
                else if (attributeData is StringAttributeData)
                {
                    String(name, null);
                }
            }
            _skipFillChecks = startSkipFillChecks;
            return this;
        }

        /// <summary>
        /// Replaces the related entities with none.
        /// </summary>
        public void Replace(string name)
        {
            // Every stored child that is currently loaded is listed as Removed, following
            // Replace's rules.
            Replace(name, new EntityData[0]);
        }

        public void Replace(string name, EntityData entityData)
        {
            Replace(name, new EntityData[] { entityData });
        }

        public void Replace(string name, EntityData[] entityDatas)
        {
            // Builds Removed entries for stored children missing from the new list, then the new
            // list with Existing or Added states. Example: loaded [1, 2] replaced by [2, 3] gives
            // [1 Removed, 2 Existing, 3 Added].
            List<EntityData> updated = new List<EntityData>();
            List<EntityAttributeDataItemState> states = new List<EntityAttributeDataItemState>();
            HashSet<long> existingIds = new HashSet<long>();
            EntityAttributeData entityAttributeData = getAttributeData<EntityAttributeData>(name);
            
            if(entityAttributeData != null )
            {
                List<long> newIds = entityDatas.Select(o => o.Id()).ToList();
                List<long> oldIds = entityAttributeData.EntityDatas.Select(o => o.Id()).ToList();
                // The same stored ids with no unstored item and no pending removal is a no-op, so
                // [1, 2] replaced by [2, 1] keeps the old order.
                if ( newIds.Count == oldIds.Count && !oldIds.Any( o => o == 0 ) 
                    && newIds.Intersect( oldIds ).Count() == oldIds.Count )
                {
                    if ( !entityAttributeData.States.Any(o=>o == EntityAttributeDataItemState.Removed ))
                    {
                        // this set exactly matches the existing set, so skip
                        return;
                    }
                }

                // Removal is judged against the attribute as it was loaded when it has an Initial,
                // so repeated Replace calls don't stack Removed entries.
                EntityAttributeData currentState = entityAttributeData.Initial == null
                    ? entityAttributeData : entityAttributeData.Initial as EntityAttributeData;

                // Removed entries are produced only when that baseline is Unchanged.
                if (currentState.ChangeState == CommitData.AttributeState.Unchanged)
                {
                    for (int i = 0; i < currentState.EntityDatas.Length; i++)
                    {
                        EntityData item = currentState.EntityDatas[i];
                        EntityAttributeDataItemState state = currentState.States[i];

                        if (item.Id() > 0)
                        {
                            if (!entityDatas.Any(e => e.Id() == item.Id()))
                            {
                                updated.Add(item);
                                states.Add(EntityAttributeDataItemState.Removed);
                            }
                            else
                            {
                                existingIds.Add(item.Id());
                            }
                        }
                    }
                }
            }
            else if (entityDatas.Length == 0)
            {
                // Replacing a missing attribute with nothing creates no attribute.
                return;
            }

            foreach (EntityData item in entityDatas)
            {
                updated.Add(item);
                // Items present in the baseline become Existing and all others Added, including
                // unstored ones with id 0.
                states.Add(existingIds.Contains(item.Id()) ? EntityAttributeDataItemState.Existing : EntityAttributeDataItemState.Added);
            }

            setEntityItems(name, updated.ToArray(), states.ToArray());
        }

        public EntityData Sort(string name, SortEvaluator sortEvaluator)
        {
            AttributeData attribute = null;
            if (!tryGetAttribute(name, out attribute))
            {
                // Absent, non-relationship and one-item attributes are left untouched.
                return this;
            }

            EntityAttributeData entityAttributeData = attribute as EntityAttributeData;

            if (entityAttributeData == null)
            {
                return this;
            }

            if (entityAttributeData.EntityDatas.Length <= 1)
            {
                return this;
            }

            List<EntityData> sortedDatas = entityAttributeData.EntityDatas.ToList( );
            // Maps each record to its old index so its state moves with it; ToDictionary throws if
            // one record appears twice in the list.
            Dictionary<EntityData, int> preSortedIndex =
                entityAttributeData.EntityDatas.Select( ( e, i ) => new { Index = i, EntityData = e } )
                               .ToDictionary( i => i.EntityData, i => i.Index );
            // List.Sort is not stable, so items the evaluator ranks equal may change order.
            sortedDatas.Sort( sortEvaluator);

            List<EntityAttributeDataItemState> sortedStates = new List<EntityAttributeDataItemState>( sortedDatas.Count );
            foreach(EntityData sortedData in sortedDatas )
            {
                int index = preSortedIndex[sortedData];
                sortedStates.Add( entityAttributeData.States[index]);
            }

            setEntityItems(name, sortedDatas.ToArray( ), sortedStates.ToArray( ));
            
            return this;
        }

        // Render Only
        public void UntrackedEmpty(string name)
        {
            // Removes the attribute directly: _modified is not updated, the old relationship is
            // not detached, and nothing is notified.
            if (_nameToAttribute.TryGetValue(name, out AttributeData attribute))
            {
                if (attribute is EntityAttributeData)
                {
                    _entityAttributeToName.Remove(attribute as EntityAttributeData);
                }
                _nameToAttribute.Remove(name);
            }
        }

        public void UntrackedEmpty(IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                if (_nameToAttribute.TryGetValue(name, out AttributeData attribute))
                {
                    if (attribute is EntityAttributeData)
                    {
                        _entityAttributeToName.Remove(attribute as EntityAttributeData);
                    }
                    _nameToAttribute.Remove(name);
                }
            }
        }

        public void UntrackedKeep(HashSet<string> names)
        {
            // Everything not named in the set is dropped the same untracked way.
            List<string> toEmpty = _nameToAttribute.Keys.Where(name => !names.Contains(name)).ToList();
            UntrackedEmpty(toEmpty);
        }

        public void UntrackedReplace(string name, EntityData entityData)
        {
            UntrackedReplace(name, new EntityData[] { entityData });
        }

        public void UntrackedReplace(string name, EntityData[] entityDatas)
        {
            // Every item is given the Added state.
            List<EntityAttributeDataItemState> states = new List<EntityAttributeDataItemState>();
            foreach (EntityData item in entityDatas)
            {
                states.Add(EntityAttributeDataItemState.Added);
            }

            // The attribute is first reset to an empty, Unchanged list without notification, so
            // the items that follow replace that empty list rather than being merged with the old
            // one.
            setAttributeData(name, new EntityAttributeData(name, this, CommitData.AttributeState.Unchanged, new EntityData[0], new EntityAttributeDataItemState[0], null), false);

            setEntityItems(name, entityDatas, states.ToArray());
        }

        internal void RemoveEntityIndices(string name, List<int> indices)
        {
            if (_nameToAttribute.TryGetValue(name, out AttributeData attribute))
            {
                (attribute as EntityAttributeData)?.RemoveIndices(indices);
            }
        }

        public EntityData Add(string name, EntityData entityData, EntityAttributeDataItemState state = EntityAttributeDataItemState.Added)
        {
            // Goes through add, so a stored child whose id is already present is joined into the
            // existing one rather than appended twice.
            return Add(name, new EntityData[] { entityData }, state);
        }

        public EntityData Add(string name, EntityData[] entityDatas, EntityAttributeDataItemState state = EntityAttributeDataItemState.Added)
        {
            add(name, entityDatas, null, state);
            return this;
        }

        internal void SetExisting(string name, EntityData[] entityDatas, bool preserveRemoves = false)
        {
            // A null list does nothing.
            if (entityDatas == null)
            {
                return;
            }

            EntityData[] updated;
            EntityAttributeDataItemState[] statesUpdated;
            int count = entityDatas.Length;

            if (_nameToAttribute.ContainsKey(name))
            {
                // Merges records as Existing: a positive id already present replaces that item in
                // place, and others are appended. Example: current [A(1), B(2)] with new [B'(2),
                // C(3)] gives [A, B', C], with B' and C Existing.
                getEntityItems(name, out EntityData[] currentItems, out EntityAttributeDataItemState[] currentStates);

                Dictionary<long, EntityData> sourceKeyMap = entityDatas.ToDictionarySafe(o => o.Id());
                Dictionary<long, EntityData> currentKeyMap = currentItems.ToDictionarySafe(o => o.Id());

                HashSet<long> foundIds = new HashSet<long>();

                Dictionary<long, int> currentItemIndices = new Dictionary<long, int>();
                for (int i = 0; i < currentItems.Length; i++)
                {
                    EntityData item = currentItems[i];
                    currentItemIndices[item.Id()] = i;
                }

                foreach (EntityData newData in entityDatas)
                {
                    if (newData.Id() > 0 && currentItemIndices.TryGetValue(newData.Id(), out int index))
                    {
                        currentItems[index] = newData;
                        // With preserveRemoves set, an item already marked Removed keeps that
                        // state even when the new list repeats it.
                        if (!preserveRemoves || currentStates[index] != EntityAttributeDataItemState.Removed)
                        {
                            currentStates[index] = EntityAttributeDataItemState.Existing;
                        }
                        foundIds.Add(newData.Id());
                    }
                }
                // When every new record matched, the arrays keep their length.
                if (foundIds.Count() == entityDatas.Length)
                {
                    updated = currentItems;
                    statesUpdated = currentStates;
                }
                else
                {
                    // Example: 3 current items and 2 new ones of which 1 matched gives 4 slots.
                    int totalCount = currentItems.Length + entityDatas.Length - foundIds.Count();
                    updated = new EntityData[totalCount];
                    statesUpdated = new EntityAttributeDataItemState[totalCount];

                    for (int i = 0; i < currentItems.Length; i++)
                    {
                        updated[i] = currentItems[i];
                        statesUpdated[i] = currentStates[i];
                    }

                    for (int i = 0; i < currentItems.Length; i++)
                    {
                        updated[i] = currentItems[i];
                        statesUpdated[i] = currentStates[i];
                    }

                    int newIndex = currentItems.Length;
                    foreach (EntityData newData in entityDatas)
                    {
                        // Records that matched nothing, including unstored ones with id 0, are
                        // appended as Existing.
                        if (!foundIds.Contains(newData.Id()))
                        {
                            updated[newIndex] = newData;
                            statesUpdated[newIndex] = EntityAttributeDataItemState.Existing;
                            newIndex++;
                        }
                    }
                }
            }
            else
            {
                // With no existing attribute, every record becomes Existing in the given order.
                updated = new EntityData[count];
                statesUpdated = new EntityAttributeDataItemState[count];
                int newIndex = 0;
                foreach (EntityData newData in entityDatas)
                {
                    updated[newIndex] = newData;
                    statesUpdated[newIndex] = EntityAttributeDataItemState.Existing;
                    newIndex++;
                }
            }

            setEntityItems(name, updated, statesUpdated);
        }

        private void add(string name, EntityData[] entityDatas, EntityAttributeDataItemState[] entityStates, EntityAttributeDataItemState state)
        {
            // Appends records to a relationship. A stored record whose id is already present is
            // joined into the existing item instead of duplicated, and an item marked Removed
            // becomes Existing again.
            EntityData[] combined;
            EntityAttributeDataItemState[] combinedStates;
            int count = entityDatas.Length;

            // When the attribute is absent on an unfilled record, one fill is attempted, and if it
            // brings the attribute in, the merge path runs against the fetched list.
            if (_nameToAttribute.ContainsKey(name)
                || (!_filled && Fill() && _nameToAttribute.ContainsKey(name))) // if we have nothing adding in is fine as well
            {
                getEntityItems(name, out EntityData[] currentItems, out EntityAttributeDataItemState[] currentStates);

                Dictionary<long, int> currentItemIndices = new Dictionary<long, int>();
                for (int i = 0; i < currentItems.Length; i++)
                {
                    EntityData item = currentItems[i];

                    // Only stored items are indexed; unstored ones can never be matched and are
                    // always appended.
                    if (item.Id() > 0)
                    {
                        currentItemIndices[item.Id()] = i;
                    }
                }

                int totalCount = currentItems.Count() + count;
                combined = new EntityData[totalCount];
                combinedStates = new EntityAttributeDataItemState[totalCount];

                Array.Copy(currentItems, combined, currentItems.Length);
                Array.Copy(currentStates, combinedStates, currentStates.Length);

                // skip any currently known entity data (they are handled in the enumerable, and setEntityData accepts all of the subenities anyway, which will check for null as invariant)
                int newIndex = 0;
                for (int i = 0; i < entityDatas.Length; i++)
                {
                    EntityData newData = entityDatas[i];
                    EntityAttributeDataItemState newState = entityStates == null ? state : entityStates[i];

                    bool putNew = newData.Id() == 0; // if we havent persisted it, it cant be in the existing set

                    // we need a put in here because nested join will not put empty sets in
                    // this will also repair any data that comes from processes that didnt use join, such as deduplication on a server
                    if (!putNew)
                    {
                        // Example: current [A(1)] plus new [B(1), C(0)] joins B into A and appends
                        // C, giving [A, C].
                        if (currentItemIndices.TryGetValue(newData.Id(), out int index))
                        {
                            // if its already in the list, reset the state if its removed, then join the attributes to get new values in
                            if (combinedStates[index] == EntityAttributeDataItemState.Removed)
                            {
                                combinedStates[index] = EntityAttributeDataItemState.Existing;
                            }
                            // This uses the public Join, so B's values are stamped Unchanged on A.
                            currentItems[index].Join(newData);
                        }
                        else
                        {
                            putNew = true;
                        }
                    }

                    if (putNew)
                    {
                        combined[currentItems.Length + newIndex] = newData;
                        combinedStates[currentStates.Length + newIndex] = newState;
                        newIndex++;
                    }
                }

                // Slots reserved for records that were joined instead of appended are trimmed.
                // Example: 1 current plus 2 new reserves 3, one is appended, so the arrays shrink
                // to 2.
                if (totalCount != newIndex)
                {
                    Array.Resize(ref combined, (currentItems.Length + newIndex));
                    Array.Resize(ref combinedStates, (currentStates.Length + newIndex));
                }
            }
            else
            {
                // With no attribute yet, every record is taken in order with the given state.
                combined = new EntityData[count];
                combinedStates = new EntityAttributeDataItemState[count];
                int newIndex = 0;
                foreach (EntityData newData in entityDatas)
                {
                    combined[newIndex] = newData;
                    combinedStates[newIndex] = state;
                    newIndex++;
                }
            }

            setEntityItems(name, combined, combinedStates);
        }

        public EntityData Exchange(string name, EntityData outOld, EntityData inNew, bool compareInstances = false)
        {
            AttributeState startState = _currentChangeState;
            if (_nameToAttribute.TryGetValue(name, out AttributeData attributeData))
            {
                EntityAttributeData entityAttributeData = attributeData as EntityAttributeData;

                _currentChangeState = entityAttributeData.ChangeState;
                EntityData[] newValues = new EntityData[entityAttributeData.EntityDatas.Length];
                for (int i = 0; i < entityAttributeData.EntityDatas.Length; i++)
                {
                    EntityData value = entityAttributeData.EntityDatas[i];
                    newValues[i] = value == outOld ? inNew : value;
                }

                // compareInstances reaches EqualTo, so swapping in a different object with the
                // same id can still count as a change.
                setEntityItems(name, newValues, entityAttributeData.States, compareInstances);
                _currentChangeState = startState;
            }
            return this;
        }

        public EntityData Remove(string name, EntityData entityData)
        {
            // May fill first; the child is found with IsEqualTo, so by id for stored pairs and by
            // reference otherwise.
            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states);

            EntityData[] updated;
            EntityAttributeDataItemState[] newStates;

            int index = -1;
            for (int i = 0; i < entityDatas.Length; i++)
            {
                if (entityDatas[i].IsEqualTo(entityData))
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                // When either the parent or the child is unstored, the item is dropped from the
                // arrays outright, since there is no stored link to delete.
                if (Id() == 0 || entityData.Id() == 0)
                {
                    updated = new EntityData[entityDatas.Length - 1];
                    newStates = new EntityAttributeDataItemState[states.Length - 1];
                    int newIndex = 0;
                    for (int i = 0; i < entityDatas.Length; i++)
                    {
                        if (i != index)
                        {
                            updated[newIndex] = entityDatas[i];
                            newStates[newIndex] = states[i];
                            newIndex++;
                        }
                    }
                }
                else
                {
                    // Otherwise the item stays in place marked Removed, which Entities hides by
                    // default.
                    updated = new EntityData[entityDatas.Length];
                    newStates = new EntityAttributeDataItemState[states.Length];
                    for (int i = 0; i < entityDatas.Length; i++)
                    {
                        EntityData item = entityDatas[i];
                        updated[i] = item;
                        if (i == index)
                        {
                            newStates[i] = EntityAttributeDataItemState.Removed;
                        }
                        else
                        {
                            newStates[i] = states[i];
                        }
                    }
                }
                setEntityItems(name, updated, newStates);
            }

            // The argument is returned whether or not it was found.
            return entityData;
        }

        public IEnumerable<EntityData> Entities(string name)
        {
            // Added and Existing items, filling when needed; Removed items are hidden.
            return Entities(name, true, true, true, false);
        }

        public IEnumerable<EntityData> Entities(string name, bool added = true, bool existing = true, bool tryFill = true, bool removed = false)
        {
            // Being an iterator, the lookup and any fill happen on first enumeration, not at the
            // call.
            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, false, tryFill);

            for (int i = 0; i < entityDatas.Length; i++)
            {
                if (added && (states[i] == EntityAttributeDataItemState.Added)
                    || existing && (states[i] == EntityAttributeDataItemState.Existing)
                    || removed && (states[i] == EntityAttributeDataItemState.Removed))
                {
                    yield return entityDatas[i];
                }
            }
        }

        public IEnumerable<ValueTuple<EntityData, EntityAttributeDataItemState>> EntitiesWithState(string name, bool added = true, bool existing = true, bool tryFill = true, bool removed = false)
        {
            // Same filters as Entities, with each item's state attached.
            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, false, tryFill);

            for (int i = 0; i < entityDatas.Length; i++)
            {
                if (added && (states[i] == EntityAttributeDataItemState.Added)
                    || existing && (states[i] == EntityAttributeDataItemState.Existing)
                    || removed && (states[i] == EntityAttributeDataItemState.Removed))
                {
                    yield return new ValueTuple<EntityData, EntityAttributeDataItemState>(entityDatas[i], states[i]);
                }
            }
        }

        public IEnumerable<EntityData> EntitiesPrevious(string name, bool added = true, bool existing = true)
        {
            // Reads the attribute's previous value, the one it replaced, and gives nothing when
            // there is none; the current attribute may be filled first.
            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, true);

            for (int i = 0; i < entityDatas.Length; i++)
            {
                if (added && states[i] == EntityAttributeDataItemState.Added
                    || existing && states[i] == EntityAttributeDataItemState.Existing)
                {
                    yield return entityDatas[i];
                }
            }
        }

        public EntityData Entity(string name)
        {
            // The first Added or Existing item, or null; may fill.
            return Entities(name).FirstOrDefault();
        }

        public bool IsEntity( string attributeName )
        {
            return HasAttribute( attributeName ) && _nameToAttribute[attributeName] is EntityAttributeData;
        }

        public IEnumerable<EntityData> Removed(string name)
        {
            // Only items marked Removed, which the default Entities call hides.
            getEntityItems(name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states);

            for (int i = 0; i < entityDatas.Length; i++)
            {
                if (states[i] == EntityAttributeDataItemState.Removed)
                {
                    yield return entityDatas[i];
                }
            }
        }

        // ELISION METHODS

        public EntityData ElideOrKeep(Action<string, EntityData, EntityData[], Action> eok)
        {
            // The callback receives the dotted path, the owning record, the children, and an
            // action; calling the action empties that relationship through setEntityItems,
            // otherwise the walk descends into those children. Example paths: "Lines", then
            // "Lines.Product".
            HashSet<EntityData> visited = new HashSet<EntityData>();
            return elideKeepReplace("", visited, eok);
        }

        private EntityData elideKeepReplace(string currentPath, HashSet<EntityData> visited, Action<string, EntityData, EntityData[], Action> eok)
        {
            if (visited.Contains(this))
            {
                return this;
            }
            visited.Add(this);

            if (!string.IsNullOrEmpty(currentPath))
            {
                currentPath += ".";
            }

            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute.Where(kvp => kvp.Value is EntityAttributeData).ToList())
            {
                // Empty relationship attributes are never offered to the callback.
                if (!kvp.Value.IsEmpty)
                {
                    EntityAttributeData data = kvp.Value as EntityAttributeData;
                    EntityData[] entityDatas = data.EntityDatas;
                    bool set = false;
                    eok(currentPath + kvp.Key, this, entityDatas, () =>
                    {
                        set = true;
                    });
                    if (set)
                    {
                        // Emptying goes through setEntityItems and is therefore change-tracked.
                        setEntityItems(kvp.Key, new EntityData[0], new EntityAttributeDataItemState[0]);
                    }
                    else
                    {
                        foreach (EntityData view in entityDatas)
                        {
                            view.elideKeepReplace(currentPath + kvp.Key, visited, eok);
                        }
                    }
                }
            }

            return this;
        }

        public EntityData ClearAll()
        {
            // Drops everything without notifications or detaching; with _filled false, a stored
            // record fills again on its next read.
            _entityAttributeToName.Clear();
            _nameToAttribute.Clear();
            _modified.Clear();
            _cleared = true;
            _filled = false;
            return this;
        }

        public EntityData ElideEntities(List<string> keep = null)
        {
            // Each path listed in keep keeps its relationship and is walked further; every other
            // non-empty relationship is emptied. A nested path survives only when its ancestors
            // are listed too: keep ["Lines"] empties "Lines.Product". A null list empties every
            // top-level relationship.
            return elideEntities("", keep);
        }

        private EntityData elideEntities(string currentPath, List<string> keep = null)
        {
            if (!string.IsNullOrEmpty(currentPath))
            {
                currentPath += ".";
            }

            foreach (KeyValuePair<string, AttributeData> kvp in _nameToAttribute.Where(kvp => kvp.Value is EntityAttributeData).ToList())
            {
                if (!kvp.Value.IsEmpty)
                {
                    if (keep == null || !keep.Contains(currentPath + kvp.Key))
                    {
                        setEntityItems(kvp.Key, new EntityData[0], new EntityAttributeDataItemState[0]);
                    }
                    else
                    {
                        EntityAttributeData data = kvp.Value as EntityAttributeData;
                        EntityData[] entityDatas = data.EntityDatas;
                        foreach (EntityData entityData in entityDatas)
                        {
                            entityData.elideEntities(currentPath + kvp.Key, keep);
                        }
                    }
                }
            }

            return this;
        }

        public EntityData VisitSelfAndDescendants(Action<string, EntityData> visit)
        {
            HashSet<EntityData> visited = new HashSet<EntityData>();
            // Pre-order walk; the root is visited with path "" and each record at most once.
            return visitSelfAndDescendants("", visited, visit);
        }

        private EntityData visitSelfAndDescendants(string currentPath, HashSet<EntityData> visited, Action<string, EntityData> visit)
        {
            if (visited.Contains(this))
            {
                return this;
            }
            visited.Add(this);

            visit(currentPath, this);

            // Only non-empty relationship attributes are descended into.
            List<KeyValuePair<string, AttributeData>> attributes = _nameToAttribute.Where(kvp => kvp.Value is EntityAttributeData && !kvp.Value.IsEmpty).ToList();

            if (attributes.Any())
            {
                if (!string.IsNullOrEmpty(currentPath))
                {
                    currentPath += ".";
                }

                foreach (KeyValuePair<string, AttributeData> kvp in attributes)
                {
                    foreach (EntityData entityData in (kvp.Value as EntityAttributeData).EntityDatas)
                    {
                        entityData.visitSelfAndDescendants(currentPath + kvp.Key, visited, visit);
                    }
                }
            }

            return this;
        }

        /// <summary>
        ///
        /// UTIITY / DEBUG METHODS
        ///
        /// </summary>
        public void VisitAttributes( object context, Action<object, EntityData, string, AttributeData> visitor )
        {
            // Snapshot, so the visitor may change this record's attributes.
            foreach (KeyValuePair<string, AttributeData> namedData in _nameToAttribute.ToList())
            {
                visitor( context, this, namedData.Key, namedData.Value );
            }
        }

        public void VisitAttributes<T>( object context, Action<object, EntityData, string, T> visitor ) where T : AttributeData
        {
            foreach ( KeyValuePair<string, AttributeData> namedData in _nameToAttribute.ToList( ) )
            {
                if(namedData.Value is T typedData )
                {
                    visitor( context, this, namedData.Key, typedData );
                }
            }
        }

        public void VisitAttributesWithContext<TContext>( TContext context, Action<TContext, EntityData, string, AttributeData> visitor, bool sortAttributes = false )
        {
            // With sortAttributes, keys are ordered by the default string comparer.
            foreach ( KeyValuePair<string, AttributeData> namedData in sortAttributes
                ? _nameToAttribute.OrderBy( o => o.Key ).ToList( ) : _nameToAttribute.ToList() )
            {
                visitor( context, this, namedData.Key, namedData.Value );
            }
        }

        public async Task VisitAttributesWithContextAsync<T, TContext>( TContext context, Func<TContext, EntityData, string, T, Task> visitor ) where T: AttributeData
        {
            // Awaits each visitor call in turn over a snapshot, so calls never overlap.
            var toVisit = _nameToAttribute.ToList( );

            foreach ( KeyValuePair<string, AttributeData> namedData in toVisit )
            {
                if(namedData.Value is T typedData)
                {
                    await visitor( context, this, namedData.Key, typedData );
                }
            }
        }


        public Dictionary<string, AttributeData> DumpNonEmptyAttributes(bool skipUnfilledAttributes = false)
        {
            // Empty attributes are left out; nothing is filled.
            return _nameToAttribute.Where(kvp => !kvp.Value.IsEmpty).OrderBy(kvp => kvp.Key).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public void DumpEntities(Action<string, IEnumerable<EntityData>> dumpEntities, bool skipUnfilledAttributes = false)
        {
            // Names are collected first because the lookups below can fill and change the
            // dictionary. With skipUnfilledAttributes, attributes still requiring fill are skipped
            // instead of fetched.
            foreach (string attributeName in _nameToAttribute.Where(kvp => kvp.Value is EntityAttributeData).Select(kvp => kvp.Key).ToList())
            {
                if (tryGetAttribute(attributeName, out AttributeData attributeData, !skipUnfilledAttributes))
                {
                    dumpEntities(attributeName, (attributeData as EntityAttributeData).EntityDatas);
                }
            }
        }

        public IEnumerable<EntityData> DumpDistinctEntities(bool skipUnfilledAttributes = false)
        {
            // Each child appears once even if several attributes hold it.
            HashSet<EntityData> distinct = new HashSet<EntityData>();
            DumpEntities((attributeName, entities) =>
                         {
                             foreach (EntityData entityData in entities)
                             {
                                 if (!distinct.Contains(entityData))
                                 {
                                     distinct.Add(entityData);
                                 }
                             }
                         },
                         skipUnfilledAttributes);
            return distinct;
        }

        public IEnumerable<EntityData> DumpSelfAndDescendantEntities(bool skipUnfilledAttributes = false)
        {
            // Every record reachable from this one, this one included, each once.
            HashSet<EntityData> dumped = new HashSet<EntityData>();
            dumpSelfAndDescendantEntities(this, dumped, skipUnfilledAttributes);
            return dumped;
        }

        private void dumpSelfAndDescendantEntities(EntityData entityData, HashSet<EntityData> dumped, bool skipUnfilledAttributes)
        {
            if (dumped.Contains(entityData))
            {
                return;
            }

            dumped.Add(entityData);
            foreach (EntityData distinctEntity in entityData.DumpDistinctEntities(skipUnfilledAttributes))
            {
                dumpSelfAndDescendantEntities(distinctEntity, dumped, skipUnfilledAttributes);
            }
        }

        public EntityData Clone()
        {
            // Deep copy by a Packer round trip, so the copy holds whatever Packer serializes.
            byte[] metaInfo;
            byte[] data;
            Packer.Pack(new EntityData[] { this }, out metaInfo, out data);

            EntityData[] result = Packer.Unpack(metaInfo, data, null);

            return result[0];
        }

        public void CopyAll(EntityData from)
        {
            // The key collection is live, so from must not be this record.
            ICollection<string> attributeNames = from._nameToAttribute.Keys;
            Copy(from, attributeNames);
        }

        public void Copy(EntityData from, IEnumerable<string> attributeNames, bool emptyIfNotFound = false)
        {
            foreach (string name in attributeNames)
            {
                // Each name follows CopyAttribute's rules, including emptying missing ones when
                // emptyIfNotFound is set.
                CopyAttribute(name, from, emptyIfNotFound);
            }
        }

        public void CopyAttribute(string attributeName, EntityData from, bool emptyIfNotFound = false, AttributeState? newState = null)
        {
            // Copies under the same name on both records.
            CopyAttribute(attributeName, attributeName, from, emptyIfNotFound, newState);
        }

        /// <summary>
        /// Without an explicit state, the copy is Unchanged when this record's value under the
        /// target name equals it, and Modified otherwise. A missing source attribute empties the
        /// target only when emptyIfNotFound is set.
        /// </summary>
        public void CopyAttribute(string toAttributeName, string fromAttributeName, EntityData from, bool emptyIfNotFound = false, AttributeState? newState = null)
        {
            // Reading the source may fill it.
            AttributeData attributeData = null;
            if (from.tryGetAttribute(fromAttributeName, out attributeData))
            {
                if (newState == null)
                {
                    AttributeData current = null;
                    // The target is compared without filling. Example: target "x" and source "x"
                    // gives an Unchanged copy; target "y" or a missing target gives a Modified
                    // copy.
                    if (tryGetAttribute(toAttributeName, out current, false)
                        && current.HasCurrentValue(attributeData))
                    {
                        newState = CommitData.AttributeState.Unchanged;
                    }
                    else
                    {
                        newState = CommitData.AttributeState.Modified;
                    }
                }

                AttributeData newAttributeData = attributeData.Clone(newState ?? attributeData.ChangeState, this);
                setAttributeData(toAttributeName, newAttributeData);
            }
            else if (emptyIfNotFound)
            {
                Empty(toAttributeName);
            }
        }

        public void CopyAttribute(AttributeData attributeData, string newName, AttributeState? newState = null)
        {
            // The clone takes the given state, or else the source attribute's own state, and no
            // equality check is made.
            AttributeData newAttribute = attributeData.Clone(newState ?? attributeData.ChangeState, this);
            setAttributeData(newName, newAttribute);
        }

        /// <summary>
        ///
        /// PRIVATE METHODS
        ///
        /// </summary>

        private void getEntityItems(string name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states, bool getPrevious = false, bool tryFill = true)
        {
            // Always produces non-null arrays; absent attributes and a missing previous value give
            // empty ones, and the lookup may fill the record.
            EntityAttributeData attributeData = getAttributeData<EntityAttributeData>(name, tryFill);

            if (attributeData == null)
            {
                entityDatas = new EntityData[0];
                states = new EntityAttributeDataItemState[0];
                return;
            }

            if (getPrevious)
            {
                // The previous value is the attribute this one replaced.
                attributeData = attributeData._previous;
            }

            if (attributeData == null)
            {
                entityDatas = new EntityData[0];
                states = new EntityAttributeDataItemState[0];
                return;
            }

            entityDatas = attributeData.EntityDatas;
            states = attributeData.States;
        }

        /// <summary>
        /// The single place relationship lists are replaced. An identical list is a no-op; a list
        /// equal to the loaded Initial restores that object; an empty list without an Initial is
        /// recorded as Unchanged; anything else becomes a new attribute with the current stamping
        /// state.
        /// </summary>
        private void setEntityItems(string name, EntityData[] entityDatas,
            EntityAttributeDataItemState[] states, bool compareInstances = false)
        {
            // The lookup fills when needed, so comparisons run against the stored list.
            EntityAttributeData attributeData = getAttributeData<EntityAttributeData>(name, true);

            // Equality here includes the item states, so re-marking one item as Removed counts as
            // a change.
            if (attributeData == null || !attributeData.EqualTo(entityDatas, states, compareInstances))
            {
                EntityData[] currentEntityDatas = null;
                EntityData[] newEntityDatas = null;

                if (attributeData == null)
                {
                    newEntityDatas = entityDatas;
                    EntityAttributeData entityAttributeData = new EntityAttributeData(name, this, _currentChangeState, entityDatas, states, attributeData);

                    setAttributeData(name, entityAttributeData, entityDatas == null || entityDatas.Length == 0);
                }
                else
                { // repeated profile fills with 200k gears cause changes because of this value existing vs null
                    // The outgoing children are kept so their tracking can be released below.
                    currentEntityDatas = attributeData.EntityDatas;

                    if (attributeData.Initial != null && (attributeData.Initial as EntityAttributeData).EqualTo(entityDatas, states, false))
                    {
                        // special case: we want the attribute to be like it was in the get, so we don't
                        // save restored (after delete) values to the server
                        newEntityDatas = (attributeData.Initial as EntityAttributeData).EntityDatas;
                        // Putting the Initial object back keeps its Unchanged state, so a
                        // remove-then-re-add round trip is not saved as a change.
                        setAttributeData(name, attributeData.Initial);
                    }
                    else if (attributeData.Initial == null && entityDatas.Length == 0)
                    {
                        // Without an Initial, an empty list is recorded as Unchanged rather than
                        // as an edit.
                        newEntityDatas = entityDatas;
                        EntityAttributeData entityAttributeData = new EntityAttributeData(name, this, CommitData.AttributeState.Unchanged, entityDatas, states, attributeData);
                        setAttributeData(name, entityAttributeData);
                    }
                    else
                    {
                        newEntityDatas = entityDatas;
                        EntityAttributeData entityAttributeData = new EntityAttributeData(name, this, _currentChangeState, entityDatas, states, attributeData);
                        setAttributeData(name, entityAttributeData);
                    }
                }

                // While tracked, each outgoing child is decremented and each incoming child
                // incremented, each with a fresh visited set; on an Initial restore, the incoming
                // children are that Initial's items.
                if (_trackAttributeModifiedCount > 0)
                {
                    if (currentEntityDatas != null)
                    {
                        foreach (EntityData entityData in currentEntityDatas)
                        {
                            entityData?.trackAttributeModified(false, new HashSet<EntityData>());
                        }
                    }

                    if (newEntityDatas != null)
                    {
                        foreach (EntityData entityData in newEntityDatas)
                        {
                            entityData?.trackAttributeModified(true, new HashSet<EntityData>());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the three indexes consistent: the outgoing object leaves the reverse index and
        /// _modified, the incoming one enters them, and a notification fires while tracked unless
        /// suppressed.
        /// </summary>
        private void setAttributeData(string name, AttributeData data, bool suppressAttributeModified = false)
        {
            AttributeData existing = null;
            if (_nameToAttribute.TryGetValue(name, out existing))
            {
                // The outgoing relationship is detached and unindexed before the new one is
                // stored.
                if (existing is EntityAttributeData)  // this is costly since it reattaches all the relationships
                {
                    ((EntityAttributeData)existing).detach();
                    _entityAttributeToName.Remove((EntityAttributeData)existing);
                }
                // Removing the outgoing object matters when restoring an Initial, which otherwise
                // would leave a stale Modified entry counted by IsNodeModified.
                _modified.Remove(existing);
            }
            _nameToAttribute[name] = data;

            if (data is EntityAttributeData)
            {
                _entityAttributeToName[data as EntityAttributeData] = name;
            }

            AttributeState changeState = data.ChangeState;
            // Only Defaulted and Modified values are recorded as changed.
            if (changeState == CommitData.AttributeState.Defaulted || changeState == CommitData.AttributeState.Modified)
            {
                _modified.Add(data);
            }

            // No notification is sent unless some tracking request reaches this record.
            if (_trackAttributeModifiedCount > 0 && !suppressAttributeModified)
            {
                AttributeModifiedNotifier.FireAttributeModified( this, name );
            }
        }

        public static void RegisterDefaultAttributeModifierNotifier(IAttributeModifiedNotifier notifier)
        {
            // Static: affects every record that has no notifier of its own.
            _defaultAttributeModifiedNotifierInstance = notifier;
        }

        public IAttributeModifiedNotifier AttributeModifiedNotifier
        {
            get
            {
                // A per-record notifier, when set, takes precedence over the shared default.
                return _attributeModifiedNotifier ?? _defaultAttributeModifiedNotifierInstance;
            }
        }

        internal IAttributeModifiedNotifier _attributeModifiedNotifier;
        private static IAttributeModifiedNotifier _defaultAttributeModifiedNotifierInstance =
            new AttributeModifiedNotifier(null, null);

        public bool FireAttributeModified(AttributedModifiedEventArgs args)
        {
            // Reports whether any handler was subscribed, checked after the call.
            AttributeModified?.Invoke(this, args);
            return AttributeModified != null;
        }

        internal delegate void ModifiedChangedHandler(EntityData entityData);

        internal void onChildModifiedAttributeCountChanged()
        {
        }

        public bool Fill()
        {
            // Fills only an unfilled record while fill checks are on and a HubInstance is current,
            // returning true when it did. Unlike the lookups, it doesn't require a positive id.
            if (_filled == false
                && !_skipFillChecks
                && ThreadContext<HubInstance>.Current != null)
            {
                ThreadContext<HubInstance>.Current.Fill(this);
                return true;
            }
            return false;
        }

        // See method tryGetAttribute for key ideas. //
        private T getAttributeData<T>(string name, bool tryFill = true)
            where T : AttributeData
        {
            // Fills when the attribute is absent or still requires fill, then re-reads it; an
            // attribute of another type gives null.
            T answer = default(T); // Fix warning

            if (name == null)
            {
                // This exception should not happen
                throw new PlatformException("An attribute was requested, but no name was provided");
            }

            // this causes excess fills, in the case of not filled but id < temporary space. how did we even know this id is valid before a fill. 
            // this might have any number of bad consequences
            if ((!_nameToAttribute.TryGetValue(name, out AttributeData attributeData)
                || attributeData.RequiresFill) // new items that are still filling don't exist.
                && !_filled && _id > 0
                && !_skipFillChecks
                && tryFill && ThreadContext<HubInstance>.Current != null)
            {
                ThreadContext<HubInstance>.Current.Fill(this);
                // Fixes dictionary causing lose of the valid attribute
                _nameToAttribute.TryGetValue(name, out attributeData);
            }
            answer = attributeData as T;
            return answer;
        }

        // attribute can come back as null if it is !tryFill and !_filled.
        // so for things that hasAttribute should be true when we know it
        // exists but is not filled, use !tryFill if (!_filled)
        // use tryFill=true when we have filled before and already know there was no attribute (dont bother filling again)
        //               hasAttribute should be false,
        //        For example: if (!HasAttribute([attname])) { HasAttribute([attname], false) // fillattempt here !}

        // Otherwise, use the id of the EntityData to determine fill state.
        private bool tryGetAttribute(string name, out AttributeData attributeData, bool tryFill = true)
        {
            // The out value can be non-null while false is returned, for an attribute still marked
            // RequiresFill when no fill ran. Example: with id 7, unfilled and a current hub, an
            // absent name triggers a fill and a second look; with tryFill false it returns false.
            bool hasAttribute = false;

            if (name == null)
            {
                // This exception should not happen
                throw new PlatformException("An attribute was requested, but no name was provided");
            }

            hasAttribute = _nameToAttribute.TryGetValue(name, out attributeData)
                && !attributeData.RequiresFill;

            if (!hasAttribute                                            // If not RequiresFill state
                && _id > 0 && !_filled && !_skipFillChecks // and we have an Id and not filled
                && tryFill && ThreadContext<HubInstance>.Current != null)
            {
                // If current UOW instance, fill, and set hasAttribute
                ThreadContext<HubInstance>.Current.Fill(this);

                // After a fill the attribute is accepted without rechecking RequiresFill.
                hasAttribute = _nameToAttribute.TryGetValue(name, out attributeData);
            }
            return hasAttribute;
        }

        public bool Validate(Validator validator)
        {
            // Wraps the single validator in an array.
            return Validate(new Validator[] { validator });
        }

        public bool Validate(IEnumerable<Validator> validators)
        {
            // Every validator runs even after a failure; the result is true only if none failed.
            bool valid = true;

            foreach (Validator validator in validators)
            {
                ResolveWithChain(validator.Validation().EntityPath(), (chains) =>
                {
                    foreach (EntityDataChain chain in chains)
                    {
                        // The default pair has a null key, which the Modified rule below checks
                        // for.
                        KeyValuePair<string, AttributeData> attribute =
                            chain.EntityData != null && chain.EntityData._nameToAttribute != null  ?
                            chain.EntityData._nameToAttribute.FirstOrDefault(
                                a => a.Key == validator.Validation().AttributeName()) : default;

                        // new items always validate, if in create mode and attribute validation has been changed to unmodified hide attribute and validate item existence
                        if (Id() == 0
                            || validator.Validation().ValidationMode() == DataTagValidationMode.None
                            || (validator.Validation().ValidationMode() == DataTagValidationMode.Modified && attribute.Key != null && attribute.Value.IsModified))
                        {
                            // Validation runs for every chain when the record Validate was called
                            // on is unstored, or the mode is None; for Modified mode only when the
                            // attribute is present and modified; otherwise the chain is skipped.
                            if (!validator.IsValid(chain.EntityData, chain.Previous?.EntityData, chain.Segment))
                            {
                                ValidationFailedEventArgs args = new ValidationFailedEventArgs(validator.Validation());

                                // Notify anyone listening for the invalidated event up the chain from where it was detected
                                // in case it is supplementally supplied (child is invalid in the context of parent, etc.)
                                EntityDataChain current = chain;
                                // Failure is reported on the failing record and then on each
                                // ancestor in its chain.
                                while (current != null)
                                {
                                    current.EntityData.onValidationFailed(args);
                                    current = current.Previous;
                                }

                                valid = false;
                            }
                        }
                    }
                });
            }

            return valid;
        }

        private void onValidationFailed(ValidationFailedEventArgs validationFailedEventArgs)
        {
            ValidationFailed?.Invoke(this, validationFailedEventArgs);
        }

        public void ResolveWithChain(string path, Action<IEnumerable<EntityDataChain>> onResolved,
            bool finalSegmentIsAttribute = false, bool tryFill = true)
        {
            // An empty path gives one chain holding only this record.
            if (string.IsNullOrEmpty(path))
            {
                onResolved(new EntityDataChain[] { new EntityDataChain(this, "", null, null) });
                return;
            }

            string[] parts = path.Split(new[] { '.' });
            // The sequence is lazy, so it should be consumed inside onResolved while the graph is
            // unchanged.
            var answer = matchWithChain(parts, 0, new EntityDataChain(this, "", null, parts[0]), finalSegmentIsAttribute, tryFill);
            onResolved(answer);
        }

        /// <summary>
        /// Walks one segment per level, building chains that remember their parent and next
        /// segment. Example: "Lines.Product" yields one chain per product, each linked back to its
        /// line and the root; a missing segment yields nothing for that branch.
        /// </summary>
        private IEnumerable<EntityDataChain> matchWithChain(string[] parts, int partIndex, EntityDataChain current,
            bool finalSegmentIsAttribute = false, bool tryFill = true)
        {
            bool stopMatching = false;
            string segment = parts[partIndex];
            string nextSegment = partIndex < (parts.Length - 1) ? parts[partIndex + 1] : null;

            // With finalSegmentIsAttribute, the last segment is treated as an attribute name on
            // the current record and is not looked up.
            if (finalSegmentIsAttribute && (partIndex == (parts.Length - 1)))
            {
                stopMatching = true;
                yield return current;
            }

            // Presence is checked with the given tryFill, but Entities below fills by default.
            if (!stopMatching && current.EntityData.HasAttribute(segment, tryFill))
            {
                IEnumerable<EntityData> matchedEntities = current.EntityData.Entities(segment);
                foreach (EntityData item in matchedEntities)
                {
                    EntityDataChain currentChain = new EntityDataChain(item, segment, current, nextSegment);
                    if (partIndex == (parts.Length - 1))
                    {
                        yield return currentChain;
                    }
                    else
                    {
                        foreach (EntityDataChain resolved in matchWithChain(parts, partIndex + 1, currentChain, finalSegmentIsAttribute, tryFill))
                        {
                            yield return resolved;
                        }
                    }
                }
            }
        }

        public void PartialResolveWithChain(string path, Action<IEnumerable<EntityDataChain>> onResolved,
            bool finalSegmentIsAttribute = false, bool tryFill = true)
        {
            // Same as ResolveWithChain except at the first segment.
            if (string.IsNullOrEmpty(path))
            {
                onResolved(new EntityDataChain[] { new EntityDataChain(this, "", null, null) });
                return;
            }

            string[] parts = path.Split(new[] { '.' });
            var answer = partialMatchWithChain(parts, 0, new EntityDataChain(this, "", null, parts[0]), finalSegmentIsAttribute, tryFill);
            onResolved(answer);
        }

        private IEnumerable<EntityDataChain> partialMatchWithChain(string[] parts, int partIndex, EntityDataChain current,
            bool finalSegmentIsAttribute = false, bool tryFill = true)
        {
            bool stopMatching = false;
            string segment = parts[partIndex];
            string nextSegment = partIndex < (parts.Length - 1) ? parts[partIndex + 1] : null;

            if (finalSegmentIsAttribute && (partIndex == (parts.Length - 1)))
            {
                stopMatching = true;
                yield return current;
            }

            // An empty first level yields the root chain instead of nothing; deeper levels use
            // matchWithChain and stop empty. Example: "Lines.Amount" on a record without lines
            // yields the root chain, which HasModifiedPath uses.
            if (!stopMatching && current.EntityData.HasAttribute(segment, tryFill))
            {
                IEnumerable<EntityData> matchedEntities = current.EntityData.Entities(segment);
                if (matchedEntities.Any())
                {
                    foreach (EntityData item in matchedEntities)
                    {
                        EntityDataChain currentChain = new EntityDataChain(item, segment, current, nextSegment);
                        if (partIndex == (parts.Length - 1))
                        {
                            yield return currentChain;
                        }
                        else
                        {
                            foreach (EntityDataChain resolved in matchWithChain(parts, partIndex + 1, currentChain, finalSegmentIsAttribute, tryFill))
                            {
                                yield return resolved;
                            }
                        }
                    }
                }
                else
                {
                    yield return current;
                }
            }
        }

        /// <summary>
        /// With throwOnEmpty, a path that resolves to no entity throws instead of passing an empty
        /// result on.
        /// </summary>
        public void Resolve(string path, Action<IEnumerable<EntityData>> onResolved,
            bool finalSegmentIsAttribute = false, Func<int, string, EntityData, IEnumerable<EntityData>> customResolver = null, bool tryFill = true,
            bool throwOnEmpty = false)
        {
            // An empty path resolves to this record alone.
            if (string.IsNullOrEmpty(path))
            {
                onResolved(new EntityData[] { this });
                return;
            }

            string[] parts = path.Split(new[] { '.' });
            var answer = match(parts, 0, this, finalSegmentIsAttribute, customResolver, tryFill);
            if (throwOnEmpty)
            {
                // Materializing the results lets an empty match throw here instead of passing on
                // an empty sequence; without the flag the lazy sequence is passed as is.
                var resolved = answer.ToList();
                if (resolved.Count == 0)
                {
                    throw new PlatformException("Nothing resolved for the path " + path);
                }
                answer = resolved;
            }
            onResolved(answer);
        }

        private IEnumerable<EntityData> match(string[] parts, int partIndex, EntityData relativeTo,
            bool finalSegmentIsAttribute, Func<int, string, EntityData, IEnumerable<EntityData>> customResolver, bool tryFill = true)
        {
            bool stopMatching = false;
            // A custom resolver that returns any sequence, even an empty one, replaces default
            // matching for that segment; returning null falls back to it.
            if (customResolver != null
                && partIndex < parts.Length)
            {
                var answer = customResolver(partIndex, parts[partIndex], relativeTo);
                if (answer != null)
                {
                    stopMatching = true;
                    foreach (EntityData target in answer)
                    {
                        if (partIndex == (parts.Length - 1))
                        {
                            yield return target;
                        }
                        else
                        {
                            foreach (EntityData resolved in match(parts, partIndex + 1, target, finalSegmentIsAttribute, customResolver, tryFill))
                            {
                                yield return resolved;
                            }
                        }
                    }
                }
            }

            if (!stopMatching)
            {
                //else default check relative to this

                if (finalSegmentIsAttribute && (partIndex == (parts.Length - 1)))
                {
                    yield return relativeTo;
                }
                else
                {
                    string segment = parts[partIndex];
                    IEnumerable<EntityData> matchedEntity = null;
                    // A thread NamedEntityContext may supply the children; otherwise the normal
                    // relationship lookup is used.
                    if (ThreadContext<NamedEntityContext>.Current?.TryMatchEntities(relativeTo, segment, out matchedEntity) != true)
                    {
                        matchedEntity = relativeTo.Entities(segment, tryFill: tryFill); // this is fairly quick at the moment because we are checking cache only
                    }

                    ItemsContext itemsContext = ThreadContext<HubInstance>.Current?.ItemsContext;
                    // The items filter applies only when the context path equals the path so far
                    // and its parent id equals the id of the record Resolve was called on, since
                    // recursion stays on that instance.
                    if (itemsContext != null
                        && itemsContext.ItemsPath == string.Join(".", parts, 0, partIndex + 1)
                        && itemsContext.ParentId == Id())
                    {
                        // Only items whose index key is listed survive, and items with no key are
                        // dropped.
                        matchedEntity = matchedEntity.ToArray().Where(t => t.IndexKey() != null && itemsContext.ItemIndexKeys.Contains((Guid)t.IndexKey()));
                    }

                    foreach (EntityData item in matchedEntity)
                    {
                        if (partIndex == (parts.Length - 1))
                        {
                            yield return item;
                        }
                        else
                        {
                            foreach (EntityData resolved in match(parts, partIndex + 1, item, finalSegmentIsAttribute, customResolver, tryFill))
                            {
                                yield return resolved;
                            }
                        }
                    }
                }
            }
        }

        public IEnumerable<EntityData> ResolveEntities(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // An empty path gives nothing, unlike Resolve, and "." gives this record.
                return Enumerable.Empty<EntityData>();
            }

            if (path == ".")
            {
                return new List<EntityData> { this };
            }

            if (path.Contains("."))
            {
                var entities = new List<EntityData>();
                // The resolver that always answers null forces default matching.
                Resolve(path, (resolvedEntities) => entities.AddRange(resolvedEntities), customResolver: (i, k, d) => null);
                return entities;
            }

            return Entities(path);
        }

        public decimal? ResolveDecimal(string path)
        {
            // Only the first resolved record is read. Example: "Lines.Amount" gives the first
            // line's Amount, or null when it is absent or empty.
            if (path.Contains("."))
            {
                decimal? result = null;
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    EntityData entityData = entities == null ? null : entities.FirstOrDefault();
                    if(entityData != null
                        && entityData.HasAttribute(attributeName)
                        && !entityData.IsEmpty(attributeName))
                    {
                        result = entityData.DecimalOrNull(attributeName);
                    }
                },
                                true, null);
                return result;
            }

            if (HasAttribute(path) && !IsEmpty(path))
            {
                return DecimalOrNull(path);
            }
            return null;
        }

        public AttributeType? ResolveAttributeType(string path)
        {
            AttributeType? result = null;

            // Dotted paths use the first resolved record; a plain name may fill this record.
            if (path.Contains("."))
            {
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    EntityData entityData = entities == null ? null : entities.FirstOrDefault();
                    if (entityData != null
                        && entityData.HasAttribute(attributeName)
                        && !entityData.IsEmpty(attributeName))
                    {
                        result = entityData.AttributeType(attributeName);
                    }
                }, true, null);
            }
            else
            {
                result = TryAttributeType(path);
            }

            return result;
        }

        public bool ResolveHasAttribute(string path)
        {
            // True only when the first resolved record holds the attribute with a non-empty value.
            if (path.Contains("."))
            {
                bool result = false;
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    EntityData entityData = entities == null ? null : entities.FirstOrDefault();
                    if (entityData != null
                        && entityData.HasAttribute(attributeName)
                        && !entityData.IsEmpty(attributeName))
                    {
                        result = entityData.HasAttribute(attributeName);
                    }
                }, true, null);
                return result;
            }

            if (HasAttribute(path) && !IsEmpty(path))
            {
                return true;
            }
            return false;
        }

        public AttributeData ResolveAttribute(string path)
        {
            AttributeData attributeData = null;

            // Dotted paths may fill through HasAttribute, while a plain name reads this record
            // directly.
            if (path.Contains("."))
            {
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    EntityData entityData = entities == null ? null : entities.FirstOrDefault();
                    if (entityData != null
                        && entityData.HasAttribute(attributeName)
                        && !entityData.IsEmpty(attributeName))
                    {
                        entityData._nameToAttribute.TryGetValue(attributeName, out attributeData);
                    }
                },
                true, null);
            }
            else
            {
                _nameToAttribute.TryGetValue(path, out attributeData);
            }

            return attributeData;
        }

        public IEnumerable<EntityData> ResolveParentsOfPath(string path, out string resolvedAttributeName)
        {
            List<EntityData> matches = new List<EntityData>();
            string attributeName = "";
            // Dotted paths resolve without filling and keep every resolved record that holds the
            // attribute with a non-empty value.
            if (path.Contains("."))
            {
                attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    foreach (EntityData test in entities)
                    {
                        AttributeData data = null;
                        if (test?.tryGetAttribute(attributeName, out data, false) == true && !data.IsEmpty)
                        {
                            matches.Add(test);
                        }
                    }
                }, true, null, false);
            }
            else
            {
                attributeName = path;

                AttributeData data = null;
                if (tryGetAttribute(attributeName, out data, false) && !data.IsEmpty)
                {
                    matches.Add(this);
                }

                // if it exists and either doesnt require fill or isnt empty,
                // or some form of these two
                matches.Add(this);
            }
            // The out value is the attribute name the path was matched against.
            resolvedAttributeName = attributeName;

            return matches;
        }



        public bool ResolveIsEmpty(string path, bool treatEmptyStringAsEmpty = true)
        {
            // When nothing resolves, the result stays false, so the attribute counts as not empty.
            if (path.Contains("."))
            {
                bool result = false;
                string attributeName = ObjectNameHelper.GetLastNamedPart(path);
                Resolve(path, (entities) =>
                {
                    EntityData entityData = entities == null ? null : entities.FirstOrDefault();
                    if (entityData != null)
                    {
                        result = entityData.IsEmpty(attributeName, treatEmptyStringAsEmpty);
                    }
                }, true, null);
                return result;
            }
            return IsEmpty(path, treatEmptyStringAsEmpty);
        }

        public override string ToString()
        {
            // One-line summary; may fill when the attributes it uses are missing.
            return string.Format("{0} Id: {1} PartitionId: {2} InstanceId: {3} HubPath: {4}",
                                 EntityDef(), Id(), PartitionId(), InstanceId(),HubPath());
        }

        // Test Entity Data output
        public string ToString(bool verbose, int indentLevel = 1)
        {
            // Starts with an empty traversed set, so only true cycles are cut short.
            return ToString(verbose, indentLevel, new HashSet<EntityData>());
        }

        public string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            IDisposable disableFill = null;
            try
            {
                // Fills are disabled while printing and the scope is disposed in the finally
                // block.
                disableFill = ThreadContext<HubInstance>.Current?.DisableFill();

                StringBuilder builder = new StringBuilder();

                if (traversed.Contains(this))
                {
                    builder.AppendLine($"Encountered a reference to an entity being traversed at indent level {indentLevel}");
                    return builder.ToString();
                }
                traversed.Add(this);

                builder.AppendLine(string.Format("{0} DomainKey: {1} Id: {2} PartitionId: {3} Instance: {4} InstanceId: {5} HubPath: {6}",
                                       EntityDef(), _domainKey, _id, _partitionId, _instance, _instanceId, this.HubPath()));

                foreach (var attributeName in _nameToAttribute.Keys.OrderBy(key => key))
                {
                    StringBuilderHelper.Indent(builder, indentLevel);

                    AttributeData attribute = _nameToAttribute[attributeName];
                    // Unchanged empty attributes are skipped to keep the output short.
                    if (attribute != null
                        && attribute.ChangeState == CommitData.AttributeState.Unchanged
                        && attribute.IsEmpty)
                    {
                        continue;
                    }

                    builder.Append(attributeName + ": ");
                    builder.AppendLine(attribute == null ? "(null)" : string.Format("{0} ({1})", attribute.ToString(verbose, indentLevel + 1, traversed), attribute.ChangeState));
                }

                // Removed after printing, so a record reached twice through different branches
                // prints twice and only a cycle is cut.
                traversed.Remove(this);

                return builder.ToString();
            }
            finally
            {
                disableFill?.Dispose();
            }
        }

        public bool IsEqualTo(EntityData entityData)
        {
            // Null is never equal.
            if (entityData == null)
            {
                return false;
            }

            // if the id is zero, we can't use it for checks because two new entities both could have 0
            if (entityData.Id() == 0 || Id() == 0)
            {
                return this == entityData;
            }

            // Two stored records are equal when their ids match, even if they are different
            // objects.
            return Id() == entityData.Id();
        }

        public bool AnyInChain( IEnumerable<long> entityIds )
        {
            // A null list gives false; otherwise true when any id is this record or a reachable
            // child.
            if (entityIds == null)
            {
                return false;
            }
            return entityIds.Any( IsInChain );
        }

        public bool IsInChain(long entityId)
        {
            // Checks this record's id and then every reachable child.
            return Id() == entityId || GetNestedEntityById(entityId) != null;
        }

        public EntityData GetNestedEntityById(long entityId)
        {
            HashSet<EntityData> traversed = new HashSet<EntityData>();
            return getNestedEntityById(this, entityId, traversed);
        }

        public EntityData getNestedEntityById(EntityData entityData, long entityId, HashSet<EntityData> traversed)
        {
            // Depth-first search over the entityData argument rather than this record; the
            // traversed set stops cycles, and the first hit wins.
            if (traversed.Contains(entityData))
            {
                return null;
            }
            traversed.Add(entityData);

            IEnumerable<EntityData> nested = entityData.GetAllEntities();
            foreach (EntityData nest in nested)
            {
                if (nest.Id() == entityId)
                {
                    return nest;
                }
                EntityData matched = getNestedEntityById(nest, entityId, traversed);
                if (matched != null)
                {
                    return matched;
                }
            }
            return null;
        }

        public int CompareTo(string path, EntityData other)
        {
            // Records of different definitions compare as equal.
            if (EntityDef() != other.EntityDef())
            {
                return 0;
            }

            string[] parts = path.Split(new[] { '.' });
            return compare(parts, 0, other);
        }

        private int compare(string[] pathParts, int pathIndex, EntityData other)
        {
            // The final segment compares attributes without filling; a missing attribute sorts
            // before a present one. Example: missing against 5 gives -1.
            if (pathIndex == pathParts.Length - 1)
            {
                AttributeData me = null;
                AttributeData otherAttribute = null;
                tryGetAttribute(pathParts[pathIndex], out me, false);
                other.tryGetAttribute(pathParts[pathIndex], out otherAttribute, false);

                if (me != null && otherAttribute != null)
                {
                    return me.CompareTo(otherAttribute);
                }
                else if (me == null && otherAttribute == null)
                {
                    return 0;
                }
                else if (me == null)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Intermediate segments follow only the first child on each side, and Entity may
                // fill.
                EntityData myEntity = Entity(pathParts[pathIndex]);
                EntityData otherEntity = other.Entity(pathParts[pathIndex]);
                if (myEntity != null && otherEntity != null)
                {
                    return myEntity.compare(pathParts, pathIndex + 1, otherEntity);
                }
                else if (myEntity == null && otherEntity == null)
                {
                    return 0;
                }
                else if (myEntity == null)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }

        public Guid? IndexKey()
        {
            return _indexKey;
        }

        public EntityData IndexKey(Guid? indexKey)
        {
            _indexKey = indexKey;
            return this;
        }

        public bool AllPathsFilled(IEnumerable<string> paths)
        {
            // if its not filled, there are no paths filled
            if (!_filled)
            {
                return false;
            }
            foreach (string path in paths)
            {
                // Only composite paths are checked; a single name counts as filled.
                if (ObjectNameHelper.IsCompositeName(path))
                {
                    string[] parts = ObjectNameHelper.GetNamedParts(path);
                    EntityData data = this;
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (!data.partsFilled(parts, i))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private bool partsFilled(string[] parts, int index)
        {
            string part = parts[index];
            // An absent attribute counts as filled; for the last segment every child must be
            // filled, and earlier segments recurse into each child.
            if (_nameToAttribute.TryGetValue(part, out AttributeData data))
            {
                if (data is EntityAttributeData)
                {
                    foreach (EntityData child in (data as EntityAttributeData).EntityDatas)
                    {
                        if (index == (parts.Length - 1))
                        {
                            if (!child.Filled())
                            {
                                return false;
                            }
                        }
                        else if (!child.partsFilled(parts, index + 1))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
