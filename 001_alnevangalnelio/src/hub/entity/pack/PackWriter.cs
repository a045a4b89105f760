/*
 * Serializes a graph of entities into a binary stream, with a separate table of the strings it
 * references. The graph is walked with an explicit stack rather than by recursion. An entity is
 * written in full the first time it is popped and as a pointer to its packed id afterwards, so
 * shared entities are written once. Names and string values are interned into content ids from 1
 * and replaced by those ids, and the table is emitted after the walk. When an entity attribute is
 * reached, the parent is suspended and its children are packed. A resume entry then lets the
 * parent continue after that attribute. An access-level scope on the current thread can filter the
 * attributes written and flag entities with higher-level children.
 */
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.threading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.hub.entity.pack
{
    public class PackWriter
    {
        private IPackWriterEventSink _packWriterEventSink;
        private IEnumerable<EntityData> _entityDatas;
        private MemoryStream _packStream;
        /// <summary>
        /// This map and the next form a two-way string table; each new string gets the next id.
        /// </summary>
        private Dictionary<int, string> _contentIdToString;
        private Dictionary<string, int> _stringToContentId;
        /// <summary>
        /// Maps each entity already written to its packed id; an entity found here is written as a
        /// pointer.
        /// </summary>
        private Dictionary<EntityData, int> _packedEntityData;

        /// <summary>
        /// Both counters start at 1 and are never reset, so a second Pack on the same instance
        /// continues the numbering and treats entities from the first call as already packed.
        /// </summary>
        private int _nextContentId = 1;
        private int _nextPackedEntityDataId = 1;

        /// <summary>
        /// A null Value means "start this entity"; a non-null Value means "resume this parent after
        /// that entity attribute, whose children have now been written".
        /// </summary>
        private Stack<KeyValuePair<EntityData, EntityAttributeData>> _packStack;

        public PackWriter(IPackWriterEventSink packWriterEventSink = null)
        {
            _packWriterEventSink = packWriterEventSink;

            _packedEntityData = new Dictionary<EntityData, int>();
            _contentIdToString = new Dictionary<int, string>();
            _stringToContentId = new Dictionary<string, int>();

            _packStack = new Stack<KeyValuePair<EntityData, EntityAttributeData>>();
        }

        /// <summary>
        /// Writes the entity records into packStream, then builds the string table as a count
        /// followed by the strings in id order.
        /// </summary>
        public void Pack(EntityData[] entityDatas, MemoryStream packStream, out byte[] strings)
        {
            _entityDatas = entityDatas;
            _packStream = packStream;

            packEntityDatas(entityDatas);

            MemoryStream stringsStream = new MemoryStream();

            stringsStream.WriteInt(_contentIdToString.Count);

            // Looks up ids 1..n by index; this relies on ids being handed out contiguously from 1.
            for (int i = 0; i < _contentIdToString.Keys.Count; i++)
            {
                stringsStream.WriteString(_contentIdToString[i + 1]);
            }

            strings = stringsStream.ToArray();
        }

        private void writeContentString(string content)
        {
            int contentId = resolveContentId(content);

            _packStream.WriteInt(contentId);
        }

        /// <summary>
        /// The first time "Name" is seen it gets the next id, say 3; every later "Name" returns 3
        /// without growing the table.
        /// </summary>
        private int resolveContentId(string content)
        {
            int contentId;

            if (_stringToContentId.TryGetValue(content, out contentId))
            {
                return contentId;
            }

            contentId = _nextContentId++;
            _stringToContentId[content] = contentId;
            _contentIdToString[contentId] = content;

            return contentId;
        }

        /// <summary>
        /// Returns true when the entity is seen for the first time and a new id has been assigned,
        /// so the caller writes the full record. Returns false with the existing id when the entity
        /// was packed before, so the caller writes a pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private bool getOrCreateEntityDataPointer(EntityData entityData, out int packedEntityDataId)
        {
            if (_packedEntityData.ContainsKey(entityData))
            {
                packedEntityDataId = _packedEntityData[entityData];

                return false;
            }
            else
            {
                packedEntityDataId = _nextPackedEntityDataId++;
                _packedEntityData[entityData] = packedEntityDataId;

                return true;
            }
        }

        /// <summary>
        /// Writes the header fields as a tag byte followed by the value, and skips fields that are
        /// unset. The ids must be above 0, the partition must be non-zero so negative values are
        /// written, and strings must be non-empty.
        /// </summary>
        private void packPreEntityAttributes(EntityData entityData)
        {
            // _id
            if (entityData._id > 0)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._id);
                _packStream.WriteLong(entityData._id);
            }

            // _instance
            if (entityData._instance > 0)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._instance);
                _packStream.WriteLong(entityData._instance);
            }

            // _instanceId
            if (entityData._instanceId > 0)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._instanceId);
                _packStream.WriteLong(entityData._instanceId);
            }

            // _partitionId
            if (entityData._partitionId != 0)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._partitionId);
                _packStream.WriteLong(entityData._partitionId);
            }

            // _domainKey
            if (!string.IsNullOrEmpty(entityData._domainKey))
            {
                _packStream.WriteByte((byte)EntityDataAttribute._domainKey);
                // Same encoding as writeContentString: the string's table id in place of the text.
                _packStream.WriteInt(resolveContentId(entityData._domainKey));
            }

            // _entityDef
            if (!string.IsNullOrEmpty(entityData._entityDef))
            {
                _packStream.WriteByte((byte)EntityDataAttribute._entityDef);
                writeContentString(entityData._entityDef);
            }
        }

        /// <summary>
        /// Writes the attribute block. Returns true when an entity attribute suspended the entity,
        /// with its children now on the stack, and false when every attribute has been written.
        /// When resuming, the header is not rewritten. Attributes are skipped up to the one that
        /// suspended the entity, and a 255 closes that one. For attributes A (string), B (entity)
        /// and C (integer), the first pass writes count 3, A and B's start and returns true. The
        /// resume pass skips A, writes 255 for B, packs C and returns false.
        /// </summary>
        private bool packEntityAttributes(EntityData entityData, EntityAttributeData previousEntityAttributeData)
        {
            EntityAttributeData previousState = previousEntityAttributeData;

            // An entity with no attributes writes no _attributes tag and goes straight to the
            // trailer.
            if (entityData._nameToAttribute.Keys.Count > 0)
            {
                List<string> visibleAttributes = null;

                // With a scope active and a visible list returned, only names that are both
                // visible and present are written, and the count matches them. A null list falls
                // through to writing all attributes.
                if (ThreadContext<AccessLevelPackerScope>.Current != null)
                {
                    if ((visibleAttributes = ThreadContext<AccessLevelPackerScope>.Current.Validator.GetVisibleAttributes(entityData)) != null)
                    {
                        // This list is rebuilt on every resume pass, and the skip logic relies on
                        // it giving the same order each time.
                        List<string> names = visibleAttributes.Where(v => entityData._nameToAttribute.ContainsKey(v)).ToList();

                        if (previousState == null)
                        {
                            _packStream.WriteByte((byte)EntityDataAttribute._attributes);
                            _packStream.WriteInt(names.Count);
                        }

                        foreach (string name in names)
                        {
                            AttributeData attributeData = entityData._nameToAttribute[name];

                            if (previousState != null)
                            {
                                // Matches by reference, so the attribute that suspended the walk
                                // is found even when another attribute holds equal data.
                                if ((object)attributeData == previousState)
                                {
                                    _packStream.WriteByte(255);
                                    previousState = null;
                                }
                                continue;
                            }

                            if (packAttribute(entityData, name, attributeData))
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                }

                // The full-map path depends on the map enumerating in the same order on the first
                // and resume passes.
                if (previousState == null)
                {
                    _packStream.WriteByte((byte)EntityDataAttribute._attributes);
                    _packStream.WriteInt(entityData._nameToAttribute.Keys.Count);
                }

                foreach (var pair in entityData._nameToAttribute)
                {
                    if(previousState != null)
                    {
                        if ((object)pair.Value == previousState)
                        {
                            _packStream.WriteByte(255);
                            previousState = null;
                        }
                        continue;
                    }

                    if(packAttribute(entityData, pair.Key, pair.Value))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the trailer: the _post tag and the change state, then optional tagged fields, and
        /// a closing 255. It runs only after all attributes and nested children, so a
        /// _hasRestrictedChildren flag set while packing children is included.
        /// </summary>
        private void packPostEntityAttributes(EntityData entityData)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._post);
            _packStream.WriteByte((byte)entityData._currentChangeState);

            // _filled
            if (entityData._filled)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._filled);
                _packStream.WriteByte(1);
            }

            // HubPath
            if (!string.IsNullOrEmpty(entityData.HubPath()))
            {
                _packStream.WriteByte((byte)EntityDataAttribute._hubPath);
                // The hub path is written inline as a string, not through the string table.
                _packStream.WriteString(entityData.HubPath());
            }

            // _lastRemoveInstance
            if (entityData._lastRemoveInstance.HasValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._lastRemoveInstance);
                _packStream.WriteLong(entityData._lastRemoveInstance.Value);
            }

            // _initialAccessLevel
            if (entityData._initialAccessLevel.HasValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._initialAccessLevel);
                _packStream.WriteInt(entityData._initialAccessLevel.Value);
            }

            // _accessLevel
            if (entityData._accessLevel.HasValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._accessLevel);
                _packStream.WriteInt(entityData._accessLevel.Value);
            }

            // _hasRestrictedChildren
            if (entityData._hasRestrictedChildren.HasValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._hasRestrictedChildren);
                _packStream.WriteByte((byte)(entityData._hasRestrictedChildren.Value ? 1 : 0));
            }

            // _indexKey
            if (entityData._indexKey.HasValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._indexKey);
                _packStream.WriteGuid(entityData._indexKey.Value);
            }

            // _cleared
            if (entityData._cleared)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._cleared);
                _packStream.WriteByte(1);
            }

            // _hadExplicitInitialValue
            if (entityData._hadExplicitInitialValue)
            {
                _packStream.WriteByte((byte)EntityDataAttribute._hadExplicitInitialValue);
                _packStream.WriteByte(1);
            }

            _packStream.WriteByte(255);
        }

        /// <summary>
        /// Writes the root count, then drains the stack until every root and everything reachable
        /// from it has been written.
        /// </summary>
        private void packEntityDatas(EntityData[] entityDatas)
        {
            _packStream.WriteInt(entityDatas.Count());

            // Roots are pushed in reverse so they pop, and are written, in array order.
            for (int i = entityDatas.Length - 1; i >= 0; i--)
            {
                EntityData childEntityData = entityDatas[i];

                _packStack.Push(new KeyValuePair<EntityData, EntityAttributeData>(childEntityData, null));
            }

            while (_packStack.Count > 0)
            {
                KeyValuePair<EntityData, EntityAttributeData> pair = _packStack.Pop();
                EntityData entityData = pair.Key;

                if (pair.Value == null)
                {
                    int packedEntityDataId;

                    // The seen-check happens when an entity is popped, not pushed, so the first
                    // occurrence reached in write order gets the full record.
                    if (getOrCreateEntityDataPointer(entityData, out packedEntityDataId))
                    {
                        _packStream.WriteByte((byte)EntityDataType._data);

                        _packWriterEventSink?.BeginEntity(entityData);

                        packPreEntityAttributes(entityData);

                        // When an entity attribute suspended the entity, its trailer is written
                        // later by the resume entry.
                        if (!packEntityAttributes(entityData, null))
                        {
                            packPostEntityAttributes(entityData);
                        }
                    }
                    else
                    {
                        // The pointer id is the one assigned to the entity's full record earlier
                        // in the stream.
                        _packStream.WriteByte((byte)EntityDataType._pointer);
                        _packStream.WriteInt(packedEntityDataId);

                        continue;
                    }
                }
                else
                {
                    EntityAttributeData entityAttributeData = pair.Value;

                    // On resume, the attribute's item states are written after its children's
                    // records, then the parent's remaining attributes follow.
                    for (int i = 0; i < entityAttributeData.States.Length; i++)
                    {
                        EntityAttributeDataItemState item = entityAttributeData.States[i];
                        _packStream.WriteByte((byte)item);
                    }

                    if (!packEntityAttributes(entityData, entityAttributeData))
                    {
                        packPostEntityAttributes(entityData);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one attribute as tagged fields: the name id, change state, type, then the value
        /// when it is set, and a closing 255. Returns true only for entity attributes, whose
        /// closing 255 is written on resume.
        /// </summary>
        private bool packAttribute(EntityData entityData, string name, AttributeData attributeData)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._attribute);

            _packStream.WriteInt(resolveContentId(name));

            _packStream.WriteByte((byte)EntityDataAttribute._change);
            _packStream.WriteByte((byte)attributeData.ChangeState);

            _packStream.WriteByte((byte)EntityDataAttribute._type);
            _packStream.WriteByte((byte)attributeData.Type);

            switch (attributeData.Type)
            {
                case AttributeType.Boolean:
                    {
                        BooleanAttributeData booleanAttributeData = attributeData as BooleanAttributeData;

                        if (booleanAttributeData.Value.HasValue)
                        {
                            packAttributeBool(booleanAttributeData.Value.Value);
                        }

                        break;
                    }

                case AttributeType.DateTime:
                case AttributeType.Date:
                case AttributeType.Time:
                    {
                        DateTimeAttributeData dateTimeAttributeData = attributeData as DateTimeAttributeData;

                        if (dateTimeAttributeData.Value.HasValue)
                        {
                            packAttributeDateTime(dateTimeAttributeData.Value.Value);
                        }

                        break;
                    }

                case AttributeType.Decimal:
                    {
                        DecimalAttributeData decimalAttributeData = attributeData as DecimalAttributeData;

                        if (decimalAttributeData.Value.HasValue)
                        {
                            packAttributeDecimal(decimalAttributeData.Value.Value);
                        }

                        break;
                    }

                case AttributeType.Entity:
                    {
                        EntityAttributeData entityAttributeData = attributeData as EntityAttributeData;

                        _packWriterEventSink?.BeginEntities(entityData, name, entityAttributeData);

                        int? highestAccessLevel = null;

                        // Tracking starts at the parent's access level only when the scope marks
                        // this attribute as restricted for the parent's entity definition.
                        // Otherwise it stays null and the children are not inspected.
                        if (ThreadContext<AccessLevelPackerScope>.Current != null)
                        {
                            if (ThreadContext<AccessLevelPackerScope>.Current.Validator.IsRestrictedAttribute(entityData.EntityDef(), name))
                            {
                                highestAccessLevel = entityData.AccessLevel().GetValueOrDefault();
                            }
                        }

                        // With a parent at level 2 and children at 1 and 3, the result is 3, and 3
                        // > 2 flags the parent. A null result counts as 0.
                        if ((highestAccessLevel = beginAttributeEntities(
                                entityData,
                                entityAttributeData,
                                highestAccessLevel
                            )
                        ).GetValueOrDefault() > entityData.AccessLevel().GetValueOrDefault())
                        {
                            entityData._hasRestrictedChildren = true;
                        }

                        // The children and the resume entry are now on the stack, so the caller
                        // stops packing this entity.
                        return true;
                    }

                case AttributeType.Guid:
                    {
                        GuidAttributeData guidAttributeData = attributeData as GuidAttributeData;

                        if (guidAttributeData.Value.HasValue)
                        {
                            packAttributeGuid(guidAttributeData.Value.Value);
                        }

                        break;
                    }

                case AttributeType.Integer:
                    {
                        IntegerAttributeData integerAttributeData = attributeData as IntegerAttributeData;

                        if (integerAttributeData.Value.HasValue)
                        {
                            packAttributeInteger(integerAttributeData.Value.Value);
                        }

                        break;
                    }

                case AttributeType.String:
                    {
                        StringAttributeData stringAttributeData = attributeData as StringAttributeData;

                        if (stringAttributeData.Value != null)
                        {
                            packAttributeString(stringAttributeData.Value);
                        }

                        break;
                    }

                default:
                    {
                        // Thrown mid-record, leaving the stream holding a partly written
                        // attribute.
                        throw new PackException("Attribute Type Error");
                    }
            }

            _packStream.WriteByte(255);

            return false;
        }

        private void packAttributeString(string value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._string);
            _packStream.WriteInt(resolveContentId(value));
        }

        private void packAttributeBool(bool value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._bool);
            _packStream.WriteByte(value ? (byte)1 : (byte)0);
        }

        private void packAttributeDateTime(DateTime value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._datetime);

            // Milliseconds since the Unix epoch, with the fraction truncated by the cast. DateTime
            // subtraction ignores Kind, so the value's ticks are used as they stand; 1970-01-01
            // 00:00:01 packs as 1000.
            long milliseconds = (long)(value - _epoch).TotalMilliseconds;

            _packStream.WriteLong(milliseconds);
        }

        //
        // For determining if an entity should have visibility then we need to enforce
        // a hierarchy that prohibits wholesale sideways, upwards, or partial downwards
        // visibility. So by tracking the highest level we can verify we don't have rogue
        // levels internally.
        //
        // The revision meant we needed to decouple the determination of if a branch needs
        // restricted from the correct tracking of access level so we put the decision
        // stage before this.
        //
        private int? beginAttributeEntities(EntityData parentEntityData, EntityAttributeData entityAttributeData, int? highestAccessLevel = null)
        {
            // Pushed before the children so it pops only after every child and its descendants are
            // done.
            _packStack.Push(new KeyValuePair<EntityData, EntityAttributeData>(parentEntityData, entityAttributeData));

            EntityData[] childEntityDatas = entityAttributeData.EntityDatas;

            // Children are pushed in reverse so they are written in array order.
            for (int i = childEntityDatas.Length - 1; i >= 0; i--)
            {
                EntityData childEntityData = childEntityDatas[i];

                if (highestAccessLevel != null)
                {
                    // A child with no level counts as 0; the tracked value only ever rises.
                    if (highestAccessLevel < childEntityData.AccessLevel().GetValueOrDefault())
                    {
                        highestAccessLevel = childEntityData.AccessLevel();
                    }
                }

                _packStack.Push(new KeyValuePair<EntityData, EntityAttributeData>(childEntityData, null));
            }

            // The list marker and child count follow the attribute's type field directly, before
            // any child record.
            _packStream.WriteByte((byte)EntityDataType._data);

            _packStream.WriteInt(childEntityDatas.Count());

            return highestAccessLevel;
        }

        private void packAttributeInteger(long value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._integer);
            _packStream.WriteLong(value);
        }

        private void packAttributeDecimal(decimal value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._decimal);
            _packStream.WriteDecimal(value);
        }

        private void packAttributeGuid(Guid value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._guid);
            _packStream.WriteGuid(value);
        }

        private void packAttributeXml(XElement value)
        {
            _packStream.WriteByte((byte)EntityDataAttribute._xml);
            string xml = value.ToString();
            _packStream.WriteString(xml);
        }

        /// <summary>
        /// The Unix epoch in UTC, the zero point for packed date values.
        /// </summary>
        private static DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
