/*
 * Rebuilds records from a pack's data and string arrays. Unpack loads the string table, then reads
 * the record count and that many top-level records. readRecord reads a record's identifying
 * fields, has the sink create the record, registers it so later pointers can find it, then reads
 * its attributes and post fields. Entity attributes call readRecord again for each child, so
 * nested records are registered in the order their headers are read. Every section must close with
 * the expected tag or 255, and any mismatch stops the read with a PackException.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// Reads back what PackWriter writes: the records in the order they were written, each child
/// collection inside the attribute that holds it, and pointers resolved to the record already
/// read. The sink creates each record and sees every record and child collection read.
/// </summary>
public class PackReader
{
    /// <summary>
    /// Closes an attribute value, a child collection and the post fields. It is also read as the
    /// value tag that means "no value".
    /// </summary>
    private const byte End = 255;
    /// <summary>
    /// Date and time values are stored as milliseconds from this UTC moment.
    /// </summary>
    private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private readonly IPackReaderEventSink _sink;
    /// <summary>
    /// Every record created in this pack, in creation order; pointer n refers to _records[n - 1].
    /// </summary>
    private readonly List<EntityData> _records = new List<EntityData>();
    private string[] _strings;
    private Stream _stream;

    public PackReader(IPackReaderEventSink packReaderEventSink)
    {
        _sink = packReaderEventSink;
    }

    public EntityData[] Unpack(byte[] data, byte[] strings)
    {
        // Both are reset on each call, so one reader can unpack several packs in turn, but a
        // pointer never reaches a record from an earlier pack.
        _strings = readStrings(strings);
        _records.Clear();
        using (_stream = new MemoryStream(data))
        {
            var entityDatas = new EntityData[_stream.ReadInt()];
            for (int i = 0; i < entityDatas.Length; i++)
            {
                entityDatas[i] = readRecord();
            }
            return entityDatas;
        }
    }

    /// <summary>
    /// String ids start at 1, so slot 0 stays empty.
    /// </summary>
    private static string[] readStrings(byte[] strings)
    {
        using (var stream = new MemoryStream(strings))
        {
            var table = new string[stream.ReadInt() + 1];
            for (int i = 1; i < table.Length; i++)
            {
                table[i] = stream.ReadString();
            }
            return table;
        }
    }

    private string readContentString()
    {
        int id = _stream.ReadInt();
        // Id 0 and ids past the end of the table are rejected. With 3 strings the table has length
        // 4, and only ids 1 to 3 are valid.
        if (id <= 0 || id >= _strings.Length)
        {
            throw new PackException("Unknown string id " + id);
        }
        return _strings[id];
    }

    private void expect(byte expected)
    {
        byte read = _stream.ReadOneByte();
        if (read != expected)
        {
            throw new PackException("Expected " + expected + " but read " + read);
        }
    }

    private EntityData readRecord()
    {
        var type = (EntityDataType)_stream.ReadOneByte();
        if (type == EntityDataType._pointer)
        {
            int pointer = _stream.ReadInt();
            // Pointers count from 1. With 2 records read, pointers 1 and 2 resolve, while 0 or 3
            // throw.
            if (pointer <= 0 || pointer > _records.Count)
            {
                throw new PackException("Unknown record pointer " + pointer);
            }
            EntityData known = _records[pointer - 1];
            // The existing record is returned as it is. The sink only learns it was referenced
            // again; it gets no BeginEntity and EndEntity pair for it.
            _sink.ReconcileReference(known);
            return known;
        }
        if (type != EntityDataType._data)
        {
            throw new PackException("Record Type Error");
        }

        // Header fields can come in any order and any may be absent, which leaves 0 or null. A
        // repeated tag keeps the last value.
        long id = 0, instance = 0, instanceId = 0, partitionId = 0;
        string domainKey = null, entityDef = null;
        var tag = (EntityDataAttribute)_stream.ReadOneByte();
        // The header ends at _attributes when attributes follow, or directly at _post when there
        // are none.
        while (tag != EntityDataAttribute._attributes && tag != EntityDataAttribute._post)
        {
            switch (tag)
            {
                case EntityDataAttribute._id: id = _stream.ReadLong(); break;
                case EntityDataAttribute._instance: instance = _stream.ReadLong(); break;
                case EntityDataAttribute._instanceId: instanceId = _stream.ReadLong(); break;
                case EntityDataAttribute._partitionId: partitionId = _stream.ReadLong(); break;
                case EntityDataAttribute._domainKey: domainKey = readContentString(); break;
                case EntityDataAttribute._entityDef: entityDef = readContentString(); break;
                default: throw new PackException("Record Field Error " + tag);
            }
            tag = (EntityDataAttribute)_stream.ReadOneByte();
        }

        EntityData entityData = _sink.BeginEntity(id, instance, instanceId, partitionId, domainKey, entityDef);
        // The record is added before its attributes are read, so a child can point back to it
        // while it is still being filled.
        _records.Add(entityData);

        if (tag == EntityDataAttribute._attributes)
        {
            int count = _stream.ReadInt();
            for (int i = 0; i < count; i++)
            {
                readAttribute(entityData);
            }
            // A _post tag must follow the attributes. When a record has no attributes, that tag
            // was already consumed as the end of its header.
            expect((byte)EntityDataAttribute._post);
        }
        readPost(entityData);

        _sink.EndEntity(entityData);
        return entityData;
    }

    private void readAttribute(EntityData entityData)
    {
        expect((byte)EntityDataAttribute._attribute);
        string name = readContentString();
        expect((byte)EntityDataAttribute._change);
        var changeState = (AttributeState)_stream.ReadOneByte();
        expect((byte)EntityDataAttribute._type);
        var type = (AttributeType)_stream.ReadOneByte();

        // An entity attribute has no value tag. It holds a _data marker, the child count, the
        // children, one state byte per child, and then 255.
        if (type == AttributeType.Entity)
        {
            _sink.BeginEntities(entityData, name);
            expect((byte)EntityDataType._data);
            var children = new EntityData[_stream.ReadInt()];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = readRecord();
            }
            var states = new EntityAttributeDataItemState[children.Length];
            for (int i = 0; i < states.Length; i++)
            {
                states[i] = (EntityAttributeDataItemState)_stream.ReadOneByte();
            }
            expect(End);
            var entityAttributeData = new EntityAttributeData(name, entityData, changeState, children, states, null);
            // When the sink returns false, the children have still been read and consumed, but the
            // attribute is not stored on the record.
            if (_sink.EndEntities(entityData, name, entityAttributeData))
            {
                setAttribute(entityData, name, entityAttributeData);
            }
            return;
        }

        AttributeData attributeData;
        // For scalar types the next byte is either 255 for an empty value or a value tag. Only 255
        // is told apart here; the tag's value is not compared with the type.
        byte valueTag = _stream.ReadOneByte();
        bool hasValue = valueTag != End;
        switch (type)
        {
            case AttributeType.Boolean:
                attributeData = new BooleanAttributeData(changeState, hasValue ? _stream.ReadOneByte() == 1 : (bool?)null);
                break;
            case AttributeType.DateTime:
            case AttributeType.Date:
            case AttributeType.Time:
                // DateTime, Date and Time share this encoding and keep the type that was read. A
                // stored 60000 gives the epoch plus one minute.
                attributeData = new DateTimeAttributeData(changeState, hasValue ? _epoch.AddMilliseconds(_stream.ReadLong()) : (DateTime?)null, type);
                break;
            case AttributeType.Decimal:
                attributeData = new DecimalAttributeData(changeState, hasValue ? _stream.ReadDecimal() : (decimal?)null);
                break;
            case AttributeType.Guid:
                attributeData = new GuidAttributeData(changeState, hasValue ? _stream.ReadGuid() : (Guid?)null);
                break;
            case AttributeType.Integer:
                attributeData = new IntegerAttributeData(changeState, hasValue ? _stream.ReadLong() : (long?)null);
                break;
            case AttributeType.String:
                attributeData = new StringAttributeData(changeState, hasValue ? readContentString() : null);
                break;
            default:
                throw new PackException("Attribute Type Error");
        }
        // Only a present value is followed by 255, because an empty value has already used that
        // 255 as its value tag.
        if (hasValue)
        {
            expect(End);
        }
        setAttribute(entityData, name, attributeData);
    }

    /// <summary>
    /// Keeps the record's bookkeeping as its own setters do: entity attributes are mapped back
    /// to their name, and defaulted or modified values count as modified.
    /// </summary>
    private static void setAttribute(EntityData entityData, string name, AttributeData attributeData)
    {
        entityData._nameToAttribute[name] = attributeData;
        if (attributeData is EntityAttributeData entityAttributeData)
        {
            entityData._entityAttributeToName[entityAttributeData] = name;
        }
        if (attributeData.ChangeState == AttributeState.Defaulted || attributeData.ChangeState == AttributeState.Modified)
        {
            entityData._modified.Add(attributeData);
        }
    }

    private void readPost(EntityData entityData)
    {
        // The post section opens with the record's change state as an untagged byte, followed by
        // tagged fields up to 255.
        entityData._currentChangeState = (AttributeState)_stream.ReadOneByte();
        byte tag;
        while ((tag = _stream.ReadOneByte()) != End)
        {
            switch ((EntityDataAttribute)tag)
            {
                case EntityDataAttribute._filled: entityData._filled = _stream.ReadOneByte() == 1; break;
                // The hub path is written inline as a string, not as an id into the string table,
                // and it is set through the record's own setter.
                case EntityDataAttribute._hubPath: entityData.HubPath(_stream.ReadString()); break;
                case EntityDataAttribute._lastRemoveInstance: entityData._lastRemoveInstance = _stream.ReadLong(); break;
                case EntityDataAttribute._initialAccessLevel: entityData._initialAccessLevel = _stream.ReadInt(); break;
                case EntityDataAttribute._accessLevel: entityData._accessLevel = _stream.ReadInt(); break;
                case EntityDataAttribute._hasRestrictedChildren: entityData._hasRestrictedChildren = _stream.ReadOneByte() == 1; break;
                case EntityDataAttribute._indexKey: entityData._indexKey = _stream.ReadGuid(); break;
                case EntityDataAttribute._cleared: entityData._cleared = _stream.ReadOneByte() == 1; break;
                case EntityDataAttribute._hadExplicitInitialValue: entityData._hadExplicitInitialValue = _stream.ReadOneByte() == 1; break;
                default: throw new PackException("Record Field Error " + tag);
            }
        }
    }
}
