/*
 * Hands out attribute data objects for each value type, reusing instances where it can. Null
 * values of every type come from static tables, one shared instance per state, so all factories
 * share them. Boolean values also come from static tables. Non-null date, time, decimal, integer
 * and string values are cached per factory instance in two-key dictionaries of state and value:
 * the first request creates and stores an instance, and later requests for the same pair return
 * that same instance. Guid and entity collection data are built fresh on every call.
 */
using alnevan.galnelio.dictionary;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class AttributeDataFactory
	{
		/// <summary>
		/// Only Current, Modified and Added have entries. The indexer throws KeyNotFoundException
		/// for a state without an entry, and the same holds for every static null table below.
		/// </summary>
		private static Dictionary<AttributeState,BooleanAttributeData> _nullBooleanAttributeDatas = new Dictionary<AttributeState,BooleanAttributeData> {
				{ AttributeState.Current, new BooleanAttributeData(AttributeState.Current, null) },
				{ AttributeState.Modified, new BooleanAttributeData(AttributeState.Modified, null) },
				{ AttributeState.Added, new BooleanAttributeData(AttributeState.Added, null) } };

		private static Dictionary<AttributeState,BooleanAttributeData> _falseBooleanAttributeDatas = new Dictionary<AttributeState,BooleanAttributeData> {
			{ AttributeState.Current, new BooleanAttributeData(AttributeState.Current, false) },
			{ AttributeState.Modified, new BooleanAttributeData(AttributeState.Modified, false) },
			{ AttributeState.Added, new BooleanAttributeData(AttributeState.Added, false) } };

		private static Dictionary<AttributeState,BooleanAttributeData> _trueBooleanAttributeDatas = new Dictionary<AttributeState,BooleanAttributeData> {
			{ AttributeState.Current, new BooleanAttributeData(AttributeState.Current, true) },
			{ AttributeState.Modified, new BooleanAttributeData(AttributeState.Modified, true) },
			{ AttributeState.Added, new BooleanAttributeData(AttributeState.Added, true) } };

		/// <summary>
		/// Booleans have just three possible values, null, true and false, so all nine state and
		/// value pairs come from the static tables. No per-instance cache is needed.
		/// </summary>
		public BooleanAttributeData GetBooleanAttributeData(AttributeState state, bool? value)
		{
			if (value == null)
			{
				return _nullBooleanAttributeDatas[state];
			}
			if ((bool)value)
			{
				return _trueBooleanAttributeDatas[state];
			}
			return _falseBooleanAttributeDatas[state];
		}

		/// <summary>
		/// Date, time and date-time types each keep their own null table, because the AttributeType
		/// is stored inside the instance. This means a null Date and a null Time are never the same
		/// object.
		/// </summary>
		private static Dictionary<AttributeState,DateTimeAttributeData> _nullDateAttributeDatas = new Dictionary<AttributeState,DateTimeAttributeData> {
				{ AttributeState.Current, new DateTimeAttributeData(AttributeState.Current, null, AttributeType.Date) },
				{ AttributeState.Modified, new DateTimeAttributeData(AttributeState.Modified, null, AttributeType.Date) },
				{ AttributeState.Added, new DateTimeAttributeData(AttributeState.Added, null, AttributeType.Date) } };

		private static Dictionary<AttributeState,DateTimeAttributeData> _nullTimeAttributeDatas = new Dictionary<AttributeState,DateTimeAttributeData> {
				{ AttributeState.Current, new DateTimeAttributeData(AttributeState.Current, null, AttributeType.Time) },
				{ AttributeState.Modified, new DateTimeAttributeData(AttributeState.Modified, null, AttributeType.Time) },
				{ AttributeState.Added, new DateTimeAttributeData(AttributeState.Added, null, AttributeType.Time) } };

		private static Dictionary<AttributeState,DateTimeAttributeData> _nullDateTimeAttributeDatas = new Dictionary<AttributeState,DateTimeAttributeData> {
				{ AttributeState.Current, new DateTimeAttributeData(AttributeState.Current, null, AttributeType.DateTime) },
				{ AttributeState.Modified, new DateTimeAttributeData(AttributeState.Modified, null, AttributeType.DateTime) },
				{ AttributeState.Added, new DateTimeAttributeData(AttributeState.Added, null, AttributeType.DateTime) } };

		/// <summary>
		/// These per-instance caches grow with every distinct state and value pair requested and
		/// are never cleared here.
		/// </summary>
		private MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData> _dateAttributeDatas = new MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData>();
		private MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData> _timeAttributeDatas = new MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData>();
		private MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData> _dateTimeAttributeDatas = new MultiKeyDictionary<AttributeState, DateTime, DateTimeAttributeData>();

		/// <summary>
		/// The null case is handled first, by type. Any type other than Date, Time or DateTime
		/// throws PlatformException in both the null and non-null paths.
		/// </summary>
		public DateTimeAttributeData GetDateTimeAttributeData(AttributeState state, DateTime? value, AttributeType attributeType)
		{
			if (value == null)
			{
				if (attributeType == AttributeType.Date)
				{
					return _nullDateAttributeDatas[state];
				}
				if (attributeType == AttributeType.Time)
				{
					return _nullTimeAttributeDatas[state];
				}
				if (attributeType == AttributeType.DateTime)
				{
					return _nullDateTimeAttributeDatas[state];
				}
				throw new PlatformException(string.Format("GetDateTimeAttributeData should not be called for AttributeType {0}", attributeType));
			}

			DateTimeAttributeData newData;
			if (attributeType == AttributeType.Date)
			{
				// The key uses DateTime equality, which compares ticks only. So two values with
				// the same ticks but a different DateTimeKind share one cached instance, and that
				// instance keeps whichever value created it first.
				if (!_dateAttributeDatas.TryGetValue(state, (DateTime)value, out newData))
				{
					newData = new DateTimeAttributeData(state, value, attributeType);
					_dateAttributeDatas.Add(state, (DateTime)value, newData);
				}
			}
			else if (attributeType == AttributeType.Time)
			{
				if (!_timeAttributeDatas.TryGetValue(state, (DateTime)value, out newData))
				{
					newData = new DateTimeAttributeData(state, value, attributeType);
					_timeAttributeDatas.Add(state, (DateTime)value, newData);
				}
			}
			else if (attributeType == AttributeType.DateTime)
			{
				if (!_dateTimeAttributeDatas.TryGetValue(state, (DateTime)value, out newData))
				{
					newData = new DateTimeAttributeData(state, value, attributeType);
					_dateTimeAttributeDatas.Add(state, (DateTime)value, newData);
				}
			}
			else
			{
				throw new PlatformException(string.Format("GetDateTimeAttributeData should not be called for AttributeType {0}", attributeType));
			}
			return newData;
		}

		private static Dictionary<AttributeState,DecimalAttributeData> _nullDecimalAttributeDatas = new Dictionary<AttributeState,DecimalAttributeData> {
				{ AttributeState.Current, new DecimalAttributeData(AttributeState.Current, null) },
				{ AttributeState.Modified, new DecimalAttributeData(AttributeState.Modified, null) },
				{ AttributeState.Added, new DecimalAttributeData(AttributeState.Added, null) } };

		private MultiKeyDictionary<AttributeState, decimal, DecimalAttributeData> _decimalAttributeDatas = new MultiKeyDictionary<AttributeState, decimal, DecimalAttributeData>();

		/// <summary>
		/// Works like the date cache. The key is the decimal itself, and decimal equality ignores
		/// scale, so 1.0m and 1.00m map to the same cached instance.
		/// </summary>
		public DecimalAttributeData GetDecimalAttributeData(AttributeState state, decimal? value)
		{
			if (value == null)
			{
				return _nullDecimalAttributeDatas[state];
			}

			DecimalAttributeData newData;
			if (!_decimalAttributeDatas.TryGetValue(state, (decimal)value, out newData))
			{
				newData = new DecimalAttributeData(state, value);
				_decimalAttributeDatas.Add(state, (decimal)value, newData);
			}
			return newData;
		}

		/// <summary>
		/// Shared empty arrays that replace null inputs, so an EntityAttributeData always receives
		/// non-null arrays.
		/// </summary>
		private static EntityData[] _emptyEntityDatas = new EntityData[0];
		private static EntityAttributeDataItemState[] _emptyStates = new EntityAttributeDataItemState[0];

        // Used with collections
		public EntityAttributeData GetEntityAttributeData(string name, EntityData parent, AttributeState changeState, EntityData[] entityDatas, EntityAttributeDataItemState[] states)
		{
			if (entityDatas == null)
			{
				entityDatas = _emptyEntityDatas;
			}
			if (states == null)
			{
				states = _emptyStates;
			}
			return new EntityAttributeData(name, parent, changeState, entityDatas, states, null);
		}

		private static Dictionary<AttributeState, GuidAttributeData> _nullGuidAttributeDatas = new Dictionary<AttributeState, GuidAttributeData> {
				{ AttributeState.Current, new GuidAttributeData(AttributeState.Current, null) },
				{ AttributeState.Modified, new GuidAttributeData(AttributeState.Modified, null) },
				{ AttributeState.Added, new GuidAttributeData(AttributeState.Added, null) } };

		/// <summary>
		/// Only null Guids are shared. A non-null Guid always gets a new instance, even for
		/// repeated values.
		/// </summary>
		public GuidAttributeData GetGuidAttributeData(AttributeState state, Guid? value)
		{
			if (value == null)
			{
				return _nullGuidAttributeDatas[state];
			}
			return new GuidAttributeData(state, value);
		}

		private MultiKeyDictionary<AttributeState, long, IntegerAttributeData> _integerAttributeDatas = new MultiKeyDictionary<AttributeState, long, IntegerAttributeData>();
		private static Dictionary<AttributeState,IntegerAttributeData> _nullIntegerAttributeDatas = new Dictionary<AttributeState,IntegerAttributeData> {
				{ AttributeState.Current, new IntegerAttributeData(AttributeState.Current, null) },
				{ AttributeState.Modified, new IntegerAttributeData(AttributeState.Modified, null) },
				{ AttributeState.Added, new IntegerAttributeData(AttributeState.Added, null) } };
		/// <summary>
		/// Integers are keyed as long, so each state and value pair maps to one instance per
		/// factory, created on first request.
		/// </summary>
		public IntegerAttributeData GetIntegerAttributeData(AttributeState state, long? value)
		{
			if (value == null)
			{
				return _nullIntegerAttributeDatas[state];
			}

			IntegerAttributeData newData;
			if (!_integerAttributeDatas.TryGetValue(state, (long)value, out newData))
			{
				newData = new IntegerAttributeData(state, value);
				_integerAttributeDatas.Add(state, (long)value, newData);
			}
			return newData;
		}
		private MultiKeyDictionary<AttributeState, string, StringAttributeData> _stringAttributeDatas = new MultiKeyDictionary<AttributeState, string, StringAttributeData>();
		private static Dictionary<AttributeState,StringAttributeData> _nullStringAttributeDatas = new Dictionary<AttributeState,StringAttributeData> {
				{ AttributeState.Current, new StringAttributeData(AttributeState.Current, null) },
				{ AttributeState.Modified, new StringAttributeData(AttributeState.Modified, null) },
				{ AttributeState.Added, new StringAttributeData(AttributeState.Added, null) } };

		/// <summary>
		/// A null string uses the static table. An empty string is not null, so it is cached like
		/// any other value.
		/// </summary>
		public StringAttributeData GetStringAttributeData(AttributeState state, string value)
		{
			if (value == null)
			{
				return _nullStringAttributeDatas[state];
			}

			StringAttributeData newData;
			if (!_stringAttributeDatas.TryGetValue(state, value, out newData))
			{
				newData = new StringAttributeData(state, value);
				_stringAttributeDatas.Add(state, value, newData);
			}
			return newData;
		}
	}
}
