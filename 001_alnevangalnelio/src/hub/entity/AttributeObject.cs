/*
 * Holds one attribute value of an entity in typed wrappers over the abstract AttributeData base.
 * The wrappers cover nullable boolean, date/time and decimal scalars, plus an entity reference
 * list kept as two parallel arrays of child EntityData and per-item states. Each wrapper answers
 * the same questions the base asks: whether it is empty, whether a value equals its current or
 * Initial value, how it orders against another of the same AttributeType, and how it clones into a
 * new AttributeState without its previous link. The entity list also walks its children to report
 * modification, and while the parent's tracking counter is positive it registers itself in each
 * child's parent-reference map so changes can be traced back up.
 */
using alnevan.galnelio.dictionary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// Nullable boolean where null is the empty state but is still a value that can be matched:
    /// IsCurrentValue(null) is true when Value is null.
    /// </summary>
    public class BooleanAttributeData : AttributeData
    {
        public override AttributeType Type { get { return AttributeType.Boolean; } }
        public override bool IsEmpty { get { return !Value.HasValue; } }

        public bool? Value { get; protected set; }

        public BooleanAttributeData(AttributeState changeState, bool? value) : base(changeState)
        {
            Value = value;
        }

        /// <summary>
        /// This constructor links a previous version through the base; the one above starts without
        /// one.
        /// </summary>
        public BooleanAttributeData(AttributeState changeState, bool? value, BooleanAttributeData previous) : base(changeState, previous)
        {
            Value = value;
        }

        /// <summary>
        /// The clone keeps Value but passes null as previous, so the copy starts without history;
        /// parent is not used by scalar values.
        /// </summary>
        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            return new BooleanAttributeData(attributeState, Value, null);
        }

        /// <summary>
        /// Compares against the base's Initial snapshot, cast to this class. When Initial holds
        /// null, only a null argument matches. Otherwise the argument must be typed bool? and
        /// box-equal, so passing a plain bool as T returns false at the typeof check.
        /// </summary>
        protected override bool isInitialValue<T>(T value)
        {
            if (((BooleanAttributeData)Initial).Value == null)
                return value == null;

            if (typeof(T) == typeof(bool?))
            {
                bool? v = ((BooleanAttributeData)Initial).Value.Equals(value);
                return v ?? false;
            }

            return false;
        }

        // Don't override Equals() since it is used internally for saving
        public override bool IsCurrentValue<T>(T value)
        {
            // Same matching rule as isInitialValue, applied to the live Value. With Value true,
            // IsCurrentValue<bool?>(true) is true, IsCurrentValue<bool>(true) is false and
            // IsCurrentValue<bool?>(null) is false.
            if(Value == null)
                return value == null;

            if(typeof(T) == typeof(bool?))
            {
                bool? v = Value.Equals(value);
                return v ?? false;
            }
            return false;
        }

        /// <summary>
        /// Any AttributeData that is not a BooleanAttributeData gives false; otherwise its Value is
        /// checked through IsCurrentValue&lt;bool?&gt;.
        /// </summary>
        public override bool HasCurrentValue(AttributeData attributeData)
        {
            BooleanAttributeData data = attributeData as BooleanAttributeData;
            if (data == null)
                return false;
            return IsCurrentValue(data.Value);
        }

        /// <summary>
        /// Null prints as (null) here, unlike the parameterless ToString below.
        /// </summary>
        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            return Value != null ? Value.ToString() : "(null)";
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Different AttributeTypes compare as 0, so mixed lists get no type order. Null sorts
        /// before any value and false before true: null against false gives -1, true against false
        /// gives 1.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if(Type != other.Type)
                return 0;
            BooleanAttributeData o = other as BooleanAttributeData;
            if (Value == o.Value)
                return 0;
            if (!Value.HasValue && o.Value.HasValue)
                return -1;
            if (Value.HasValue && !o.Value.HasValue)
                return 1;
            return Value.Value.CompareTo(o.Value.Value);
        }

        /// <summary>
        /// Null becomes an empty string; otherwise the bool's own text form is used.
        /// </summary>
        public override string ToActivityFormat()
        {
            if (Value != null)
                return Value.ToString();
            return "";
        }

        public override object ToObject()
        {
            return Value;
        }
    }

    /// <summary>
    /// Nullable DateTime that carries its own AttributeType, which must be DateTime, Date or Time.
    /// </summary>
    public class DateTimeAttributeData : AttributeData
    {
        private readonly AttributeType _type;
        public override AttributeType Type { get { return _type; } }
        public override bool IsEmpty { get { return Value == null; } }

        public DateTime? Value { get; protected set; }

        /// <summary>
        /// validateType runs before _type is assigned, so a bad type makes the constructor throw
        /// PlatformException and no instance is returned.
        /// </summary>
        public DateTimeAttributeData(AttributeState changeState, DateTime? value, AttributeType attributeType) : base(changeState)
        {
            Value = value;
            validateType(attributeType);
            _type = attributeType;
        }

        public DateTimeAttributeData(AttributeState changeState, DateTime? value, AttributeType attributeType, DateTimeAttributeData previous) : base(changeState, previous)
        {
            Value = value;
            validateType(attributeType);
            _type = attributeType;
        }

        /// <summary>
        /// Passes Type so a Date or Time flavour survives the clone; previous is dropped.
        /// </summary>
        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            return new DateTimeAttributeData(attributeState, Value, Type, null);
        }

        /// <summary>
        /// Same rule as the boolean version: a null Initial matches only null. Otherwise the
        /// argument must be typed DateTime? and equal to the stored value by DateTime.Equals.
        /// </summary>
        protected override bool isInitialValue<T>(T value)
        {
            if (((DateTimeAttributeData)Initial).Value == null)
                return value == null;

            if (typeof(T) == typeof(DateTime?))
            {
                bool? v = ((DateTimeAttributeData)Initial).Value.Equals(value);
                return v ?? false;
            }

            return false;
        }
        /// <summary>
        /// A Date attribute holding a time part matches only that exact DateTime; nothing is
        /// truncated to the date here.
        /// </summary>
        public override bool IsCurrentValue<T>(T value)
        {
            if (Value == null)
                return value == null;

            if(typeof(T) == typeof(DateTime?))
            {
                bool? v = Value.Equals(value);
                return v ?? false;
            }
            return false;
        }

        public override bool HasCurrentValue(AttributeData attributeData)
        {
            DateTimeAttributeData data = attributeData as DateTimeAttributeData;
            if (data == null)
                return false;
            return IsCurrentValue(data.Value);
        }

        /// <summary>
        /// Guards both constructors; any AttributeType outside the three date/time kinds is
        /// rejected, with its name in the message.
        /// </summary>
        private void validateType(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.DateTime:
                case AttributeType.Date:
                case AttributeType.Time:
                    break;
                default:
                    throw new PlatformException(string.Format("AttributeType '{0}' is invalid for DateTimeAttributeData.", attributeType));
            }
        }

        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            return Value != null ? Value.ToString() : "(null)";
        }

        /// <summary>
        /// Non-null values use the round-trip "o" format, which keeps full tick precision and the
        /// Kind marker; null goes through Nullable.ToString instead.
        /// </summary>
        public override string ToString()
        {
            if (Value == null)
                return Value.ToString();
            return Value.Value.ToString("o");
        }

        /// <summary>
        /// Same ordering rule as the boolean version: different types give 0, null comes first,
        /// then chronological order through DateTime.CompareTo.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if (Type != other.Type)
                return 0;
            DateTimeAttributeData o = other as DateTimeAttributeData;
            if (Value == o.Value)
                return 0;
            if (!Value.HasValue && o.Value.HasValue)
                return -1;
            if (Value.HasValue && !o.Value.HasValue)
                return 1;
            return Value.Value.CompareTo(o.Value.Value);
        }

        /// <summary>
        /// JsonConvert writes the DateTime as a quoted JSON string, so this output carries quotes,
        /// unlike the boolean and decimal forms; null gives an empty string.
        /// </summary>
        public override string ToActivityFormat()
        {
            if (Value != null)
                return JsonConvert.SerializeObject(Value.Value);
            return "";
        }

        public override object ToObject()
        {
            return Value;
        }
    }

    /// <summary>
    /// Nullable decimal whose equality checks tolerate differences that round to zero at nine
    /// decimal places.
    /// </summary>
    public class DecimalAttributeData : AttributeData
    {
        /// <summary>
        /// Equality tolerance: the difference of two values is rounded to this many places, with
        /// halves rounded away from zero.
        /// </summary>
        const int SQLServerDatabasePrecision = 9;
        const MidpointRounding SQLServerRoundingMode = MidpointRounding.AwayFromZero;
        public override AttributeType Type { get { return AttributeType.Decimal; } }
        public override bool IsEmpty { get { return Value == null; } }

        public decimal? Value { get; protected set; }

        public DecimalAttributeData(AttributeState changeState, decimal? value) : base(changeState)
        {
            Value = value;
        }

        public DecimalAttributeData(AttributeState changeState, decimal? value, DecimalAttributeData previous) : base(changeState, previous)
        {
            Value = value;
        }

        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            return new DecimalAttributeData(attributeState, Value, null);
        }

        /// <summary>
        /// Compares the rounded difference with Initial. For Initial 1 and argument 1.0000000004,
        /// the difference 0.0000000004 rounds to 0 and matches. For 1.0000000005, the difference
        /// 0.0000000005 rounds away from zero to 0.000000001 and does not match.
        /// </summary>
        protected override bool isInitialValue<T>(T value)
        {
            if(((DecimalAttributeData)Initial).Value == null)
                return value == null;

            if(typeof(T) == typeof(decimal?))
            {
                decimal current = ((DecimalAttributeData)Initial).Value.Value;
                // A null argument falls through to false when Initial is not null.
                decimal? other = value as decimal?;
                if(other != null)
                    return Math.Round(current - other.Value, SQLServerDatabasePrecision, SQLServerRoundingMode) == 0;
            }
            return false;
        }

        // Don't override Equals() since it is used internally for saving
        public override bool IsCurrentValue<T>(T value)
        {
            // Uses the same rounded-difference test against the live Value. A null argument with a
            // non-null Value reaches the Equals call, which returns false.
            if(Value == null)
                return value == null;

            if(typeof(T) == typeof(decimal?))
            {
                decimal? other = value as decimal?;
                if (other != null)
                    return Math.Round(Value.Value - other.Value, SQLServerDatabasePrecision, SQLServerRoundingMode) == 0;

                bool? v = Value.Equals(value);
                return v ?? false;
            }
            return false;
        }

        /// <summary>
        /// Only a DecimalAttributeData can match, and the rounding tolerance applies to its Value.
        /// </summary>
        public override bool HasCurrentValue(AttributeData attributeData)
        {
            DecimalAttributeData data = attributeData as DecimalAttributeData;
            if (data == null)
                return false;
            return IsCurrentValue(data.Value);
        }

        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            return Value != null ? Value.ToString() : "(null)";
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Same ordering as the other scalar types, using the exact decimal values rather than the
        /// rounded difference.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if(Type != other.Type)
                return 0;
            DecimalAttributeData o = other as DecimalAttributeData;
            if (Value == o.Value)
                return 0;
            if (!Value.HasValue && o.Value.HasValue)
                return -1;
            if (Value.HasValue && !o.Value.HasValue)
                return 1;
            return Value.Value.CompareTo(o.Value.Value);
        }

        /// <summary>
        /// Null gives an empty string; otherwise decimal.ToString, which keeps the stored scale, so
        /// 1.50 stays 1.50.
        /// </summary>
        public override string ToActivityFormat()
        {
            if (Value != null)
                return Value.ToString();
            return "";
        }

        public override object ToObject()
        {
            return Value;
        }
    }

    // There needs to be a way to tell what has happened to the items in each array to associate the correct EntityDatas with the correct states.
    // EntitiesOfAttribute provides a convenient mechanism to access the EntityState of a subset of the EntityDatas.
    // It is used to determine what entities to query/maintain/validate/save (e.g. New, MarkedForDeletion, etc.)
    public class EntitiesOfAttribute
    {
        public string AttributeName { get; protected set; }
        public EntityData[] EntityDatas { get; protected set; }
        public EntityAttributeDataItemState[] States { get; protected set; }

        /// <summary>
        /// Stores both arrays as given, without copying or checking lengths. EntityDatas[i] pairs
        /// with States[i] only if the caller keeps them aligned.
        /// </summary>
        public EntitiesOfAttribute(string attributeName, EntityData[] entityDatas, EntityAttributeDataItemState[] states)
        {
            AttributeName = attributeName;
            EntityDatas = entityDatas;
            States = states;
        }
    }

    /// <summary>
    /// Holds one attribute's entity list as parallel arrays, where _entityDatas[i] has state
    /// _states[i]. It also links each child back to the owning parent through the child's
    /// _parentEntityReferences map.
    /// </summary>
    public class EntityAttributeData : AttributeData
    {
        private String _attributeName;
        /// <summary>
        /// The entity that owns this attribute; its tracking counter and notifier decide whether
        /// attach runs.
        /// </summary>
        internal EntityData _parent;
        internal EntityAttributeData _previous;
        private EntityData[] _entityDatas;
        private EntityAttributeDataItemState[] _states; // Note that _states are null during EntityLookUp queries if merging into cached data.
        private bool _requiresFill = false;            // Indicates we should be calling the fill

        public override AttributeType Type { get { return AttributeType.Entity; } }
        /// <summary>
        /// Empty when there is no array, the array has zero length, or every item is marked
        /// Removed. A list with one Existing and one Removed item is not empty.
        /// </summary>
        public override bool IsEmpty {
            get { return EntityDatas != null && EntityDatas.Length > 0 ? States.All(s => s == EntityAttributeDataItemState.Removed) : true; }
        }

        public EntityData[] EntityDatas { get { return _entityDatas; } }
        public EntityAttributeDataItemState[] States { get { return _states; } }
        public override bool RequiresFill { get { return _requiresFill; } }

        /// <summary>
        /// Precondition: indices are distinct, in range and point to non-null entries. A repeated
        /// index throws PlatformException on its second pass, because the slot was nulled on the
        /// first. Removal happens in place and keeps the order of survivors.
        /// </summary>
        public void RemoveIndices(List<int> indices)
        {
            // Note that this function is not responsible for saving data back to something. This is done by first
            // calling EntitiesOfAttribute(...) and interacting with the full set of items i.e. _Entities / _States
            for (int i = 0; i < indices.Count; i++)
            {
                if (_entityDatas[indices[i]] == null)
                    throw new PlatformException("Encountered null value when removing entity indices");
                _entityDatas[indices[i]] = null;
            }

            // Moves survivors toward the front together with their states. With five items and
            // indices [1, 3], items 0, 2 and 4 move to slots 0, 1 and 2.
            int next = 0;
            for (int i = 0; i < _entityDatas.Length; i++)
            { 
                if (_entityDatas[i] != null)
                {
                    _entityDatas[next] = _entityDatas[i];
                    _states[next] = _states[i];
                    next++;
                }
            }

            // New length is the old length minus the number of indices, 5 - 2 = 3 in the example.
            // This equals the survivor count only when the array held no nulls before the call.
            int newSize = EntityDatas.Length - indices.Count;
            Array.Resize(ref _entityDatas, newSize);
            Array.Resize(ref _states, newSize);
            // Any removal marks the attribute as needing a fill through RequiresFill.
            _requiresFill = true;
        }

        /// <summary>
        /// A fresh set per top-level query keeps entities from being revisited, so reference cycles
        /// between entities terminate.
        /// </summary>
        internal override bool IsModified
        {
            get
            {
                var checkedEntities = new HashSet<EntityData>();
                return isModified(checkedEntities);
            }
        }

        /// <summary>
        /// True if the base reports that this attribute itself changed; otherwise the children are
        /// asked, sharing checkedEntities across the whole walk.
        /// </summary>
        internal override bool isModified(HashSet<EntityData> checkedEntities)
        {
            return base.isModified(checkedEntities) || childIsModified(checkedEntities);
        }

        /// <summary>
        /// Order-sensitive comparison of the parallel arrays. An item with Id 0 must be the very
        /// same instance. An item with a nonzero Id matches by Id alone unless compareInstances is
        /// set. The state at each index must also match.
        /// </summary>
        public bool EqualTo(EntityData[] entityDatas, EntityAttributeDataItemState[] states, bool compareInstances = false)
        {
            if (entityDatas.Length != EntityDatas.Length)
                return false;
            for (int i = 0; i < entityDatas.Length; i++)
            {
                EntityData o = entityDatas[i];
                EntityData data = EntityDatas[i];
                if (o.Id() == 0)
                {
                    if (o != data)
                        return false;
                }
                else
                {
                    if (o.Id() != data.Id())
                        return false;
                    if (compareInstances && o != data)
                        return false;
                }
                EntityAttributeDataItemState otherState = states[i];
                EntityAttributeDataItemState state = States[i];
                if (otherState != state)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps previous both in the base and in _previous. When the parent's tracking counter is
        /// positive, the children are linked to this attribute right away.
        /// </summary>
        public EntityAttributeData(String attributeName, EntityData parent, AttributeState changeState, EntityData[] entityDatas, EntityAttributeDataItemState[] states, EntityAttributeData previous) : base(changeState, previous)
        {
            _attributeName = attributeName;
            _parent = parent;
            _previous = previous;
            _entityDatas = entityDatas;
            _states = states;

            if (_parent._trackAttributeModifiedCount > 0)
            {
                attach();
            }
        }

        /// <summary>
        /// Called as tracking changes on the parent. At a counter of 1 this attribute links into
        /// its children, at 0 it unlinks, and at other values the links are left alone. The call
        /// then passes down to every child with the same trackModified set.
        /// </summary>
        internal void trackAttributeModified(bool track, HashSet<EntityData> trackModified)
        {
            if (_parent._trackAttributeModifiedCount == 1)
            {
                attach();
            }
            else if (_parent._trackAttributeModifiedCount == 0)
            {
                detach();
            }

            if (EntityDatas != null)
            {
                foreach (var entityData in EntityDatas)
                {
                    entityData.trackAttributeModified(track, trackModified);
                }
            }
        }

        /// <summary>
        /// Registers the pair (parent, this attribute) in each non-null child's multi-value map,
        /// creating the map on first use, so a child can find every parent attribute that holds it.
        /// Nothing is registered when the notifier restricts the parent's EntityDef or this
        /// attribute name. With no notifier, the ?? false lets registration proceed.
        /// </summary>
        private void attach()
        {
            // If restricted set do not attach
            if (_parent.AttributeModifiedNotifier?.RestrictedNotifyEntityDefs.Contains(_parent.EntityDef()) ?? false)
                return;

            if (_parent.AttributeModifiedNotifier?.RestrictedNotifyAttributes.Contains(_attributeName) ?? false)
                return;

            if (EntityDatas != null)
            {
                foreach (var entityData in EntityDatas)
                {
                    if (entityData != null)
                    {
                        // Add ourselves as a dependent to the parent EntityData
                        if (entityData._parentEntityReferences == null)
                            entityData._parentEntityReferences = new MultiValueDictionary<EntityData, EntityAttributeData>();

                        entityData._parentEntityReferences.Add(_parent, this);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses attach by removing the same (parent, this) pair from each child's map; children
        /// without a map are skipped through the null-conditional call.
        /// </summary>
        internal void detach()
        {
            if (EntityDatas != null)
            {
                foreach (var entityData in EntityDatas)
                {
                    // Remove our self as a dependent from the parent EntityData
                    entityData._parentEntityReferences?.RemoveValue(_parent, this);
                }
            }
        }

        /// <summary>
        /// Array.Clone copies the arrays shallowly: the new attribute shares the same child
        /// EntityData instances but can change its own array slots without touching this one.
        /// </summary>
        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            var states = States.Clone() as EntityAttributeDataItemState[];
            var entityDatas = EntityDatas.Clone() as EntityData[];

            // When copying to a new state which is non-delta, discard entity items marked as removed.
            if ((attributeState) == AttributeState.Copy)
            {
                // States [Existing, Removed, New] become [Existing, Existing], holding children 0
                // and 2. Every surviving item is reset to Existing, whatever its old state.
                if(states.Any(s => s == EntityAttributeDataItemState.Removed))
                {
                    var removedFilter = new List<EntityAttributeDataItemState>();
                    var entityFilter = new List<EntityData>();
                    for (int i = 0; i < states.Length; i++)
                    {
                        if(states[i] != EntityAttributeDataItemState.Removed)
                        {
                            removedFilter.Add(EntityAttributeDataItemState.Existing);
                            entityFilter.Add(entityDatas[i]);
                        }
                    }
                    states = removedFilter.ToArray();
                    entityDatas = entityFilter.ToArray();
                }
                else
                {
                    // With no removed items, the arrays keep their length and each state is reset
                    // to Existing.
                    for(int i=0; i < states.Length; i++)
                    {
                        states[i] = EntityAttributeDataItemState.Existing;
                    }
                }
            }

            // The clone is built for the given parent with no previous, and it attaches at once if
            // that parent is already tracking. For any other AttributeState the copied states,
            // Removed included, are kept unchanged.
            return new EntityAttributeData(_attributeName, parent, attributeState, entityDatas, states, null);
        }

        /// <summary>
        /// The argument is expected to be a whole EntityAttributeData, not an array. With no
        /// Initial snapshot only null matches; otherwise the arrays and states are compared by
        /// EqualTo without instance checks.
        /// </summary>
        protected override bool isInitialValue<T>(T value)
        {
            var otherData = value as EntityAttributeData;
            var initial = Initial as EntityAttributeData;
            if (initial == null)
                return value == null;

            return otherData != null ? initial.EqualTo(otherData.EntityDatas, otherData.States) : false;
        }
            
        // Don't override Equals() since it is used internally for saving
        public override bool IsCurrentValue<T>(T value)
        {
            // Anything other than an EntityAttributeData, including null, is not treated as the
            // current value.
            var otherData = value as EntityAttributeData;
            return otherData != null ? EqualTo(otherData.EntityDatas, otherData.States) : false;
        }

        public override bool HasCurrentValue(AttributeData attributeData)
        {
            EntityAttributeData data = attributeData as EntityAttributeData;
            if (data == null)
                return false;
            return IsCurrentValue(data);
        }

        /// <summary>
        /// Each child is added to checkedEntities before its own check, so an entity reached again
        /// through another path or a cycle is skipped. The walk stops at the first modified child.
        /// </summary>
        private bool childIsModified(HashSet<EntityData> checkedEntities)
        {
            foreach (EntityData item in EntityDatas)
            {
                if (!checkedEntities.Contains(item))
                {
                    checkedEntities.Add(item);
                    if (item.isModified(checkedEntities))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Verbose output puts each item's state before its nested dump at indentLevel + 1, sharing
        /// traversed with the nested calls. Short output is EntityDef:Id State per item joined by "
        /// | ", for example Def:12 Existing | Def:15 New.
        /// </summary>
        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            StringBuilder sb = new StringBuilder();
            if (EntityDatas == null)
            {
                sb.Append("(null)");
            }
            else
            {
                for (int i = 0; i < EntityDatas.Length; i++)
                {
                    var item = EntityDatas[i];
                    var state = States[i];
                    if (verbose)
                    {
                        sb.Append($"{state} ");
                        sb.Append(item.ToString(verbose, indentLevel + 1, traversed));
                    }
                    else
                    {
                        if (i > 0)
                            sb.Append(" | ");
                        sb.Append($"{item.EntityDef()}:{item.Id()} {state}");
                    }
                }
            }
            
            // Trim out the last new line if it exists.
            if (sb.Length > 2 && sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n')
                sb.Length -= 2;

            return sb.ToString();
        }

        /// <summary>
        /// Different types compare as 0, and empty lists, as IsEmpty defines them, sort first.
        /// Otherwise lists order by their smallest child Id, counting Removed items too: Ids [7, 3]
        /// against [5] compare 3 with 5 and return -1.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if (Type != other.Type)
                return 0;
            var o = other as EntityAttributeData;

            if (IsEmpty && o.IsEmpty)
                return 0;
            if (IsEmpty && !o.IsEmpty)
                return -1;
            if (!IsEmpty && o.IsEmpty)
                return 1;

            var entityId = EntityDatas.Min(data => data.Id());
            var otherEntityId = o.EntityDatas.Min(data => data.Id());
            if (entityId < otherEntityId)
                return -1;
            if (entityId > otherEntityId)
                return 1;
            return 0;
        }

        /// <summary>
        /// The entity list has no activity text or plain object form, so both conversions throw
        /// NotSupportedException.
        /// </summary>
        public override string ToActivityFormat()
        {
            throw new System.NotSupportedException();
        }

        public override object ToObject()
        {
            throw new System.NotSupportedException();
        }
    }
}
