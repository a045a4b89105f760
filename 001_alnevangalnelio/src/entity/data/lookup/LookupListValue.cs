/*
 * Holds one entry of a lookup list: its stored Value, display Label, KeyField, a DisplayOrder used
 * for sorting, a ParentValue, and the owning list's id. It converts to and from EntityData records
 * of type alnevan_LookupListValue. XML is handled by the LookupListValueLoader named in the Loader
 * attribute. LookupList's copy constructor and its ToEntityData call into this class once per
 * value.
 */
using alnevan.galnelio.entity.data.lookup.loader;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity.data.lookup
{
    [Loader(typeof(LookupListValueLoader))]
    public class LookupListValue
    {
        private EntityKey _key;
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _keyField;
        public string KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _label;
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }


        private long _displayOrder;
        public long DisplayOrder
        {
            get { return _displayOrder; }
            set { _displayOrder = value; }
        }

        public string PreviousValue { get; set; }

        public long PreviousDisplayOrder { get; set; }

        private long _lookupListId;
        public long LookupListId
        {
            get { return _lookupListId; }
            set { _lookupListId = value; }
        }

        private string _parentValue;
        public string ParentValue
        {
            get { return _parentValue; }
            set { _parentValue = value; }
        }

        public LookupListValue() { }
        public LookupListValue(LookupListValue lookupListValue, bool copyKeys)
        {
            // With copyKeys false, or a null source key, the copy gets a fresh EntityKey.
            // LookupListId is copied either way.
            Key = copyKeys && lookupListValue.Key != null ? new EntityKey(lookupListValue.Key) : new EntityKey();
            KeyField = lookupListValue.KeyField;
            Value = lookupListValue.Value;
            Label = lookupListValue.Label;
            DisplayOrder = lookupListValue.DisplayOrder;
            LookupListId = lookupListValue.LookupListId;
            ParentValue = lookupListValue.ParentValue;
        }

        /// <summary>
        /// Produces text such as "Red - Parent Colors"; a null ParentValue gives "Red - Parent ".
        /// </summary>
        public override string ToString()
        {
            return Value + " - Parent " + ParentValue;
        }

        /// <summary>
        /// Converts every record eagerly with ToArray, and all of them get the same list id.
        /// </summary>
        public static LookupListValue[] FromEntityData(IEnumerable<EntityData> entityData, long? lookupListEntityId)
        {
            return entityData.Select(e => FromEntityData(e, lookupListEntityId)).ToArray();
        }


        /// <summary>
        /// DisplayOrder falls back to 0 when absent, and LookupListId becomes 0 when
        /// lookupListEntityId is null.
        /// </summary>
        public static LookupListValue FromEntityData(EntityData entityData, long? lookupListEntityId)
        {
            var lookupListValue = new LookupListValue
            {
                Key = new EntityKey(entityData),
                Value = entityData.String("Value"),
                ParentValue = entityData.String("ParentValue"),
                KeyField = entityData.String("KeyField"),
                DisplayOrder = entityData.IntegerOrDefault("DisplayOrder", 0L),
            };

            // A null, empty or whitespace Label is replaced by Value. For example, Value "Red"
            // with Label " " ends up with Label "Red".
            var label = entityData.String("Label");
            if (!string.IsNullOrWhiteSpace(label))
            {
                lookupListValue.Label = label;
            }
            else
            {
                lookupListValue.Label = lookupListValue.Value;
            }
            lookupListValue.LookupListId = lookupListEntityId ?? 0;

            return lookupListValue;
        }

        /// <summary>
        /// Stores the owning list's record under LookupList. A null Key writes a null DomainKey and
        /// an Id and PartitionId of 0. LookupListId itself is not written, because the LookupList
        /// attribute carries the link.
        /// </summary>
        public EntityData ToEntityData(EntityData lookupListEntityData)
        {
            EntityData lookupListValue = new EntityData("alnevan_Core.alnevan_LookupListValue")
                .DomainKey(Key?.DomainKey).Id(Key?.Id ?? 0).PartitionId(Key?.PartitionId ?? 0)
               .String("ParentValue", ParentValue)
               .String("Label", Label)
               .String("KeyField", KeyField)
               .String("Value", Value)
               .Integer("DisplayOrder", DisplayOrder)
               .Add("LookupList", lookupListEntityData);

            return lookupListValue;
        }
    }
    public static class LookupListValueAttribute
    {
        public const string LookupList = "LookupList";
        public const string KeyField = "KeyField";
        public const string Value = "Value";
        public const string DisplayOrder = "DisplayOrder";
        public const string ParentValue = "ParentValue";
        public const string Label = "Label";
        /// <summary>
        /// All lists each of the six value attribute names.
        /// </summary>
        public static string[] All = new[] {
            LookupList, KeyField, Value, DisplayOrder, ParentValue, Label
        };
    }
}
