/*
 * Abstract base for arithmetic data links. It adds a To target path, an ItemsPath edited with a
 * descendants-relative path editor, a ToDataType and an optional single ItemsCondition. Scalars
 * are stored directly in the properties. The condition lives in a ConditionCollection, which
 * onPropertiesSet rebuilds from a stored ItemsCondition child or the first non-null set creates.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    public abstract class MathDataLink: DataLink
    {
        protected static class Names
        {
            public const string To = "To";
            public const string ItemsPath = "ItemsPath";
            public const string ItemsCondition = "ItemsCondition";
            public const string ToDataType = "ToDataType";
        }
        private ConditionCollection _itemsCondition;

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public MathDataLink To(string to) { Properties.String(Names.To, to); return this; }

        [Bindable(true)]
        [PathEditor(DescendentsRelative = true)]
        public string ItemsPath() { return Properties.String(Names.ItemsPath); }
        public MathDataLink ItemsPath(string value) { Properties.String(Names.ItemsPath, value); return this; }
        
        [Bindable(true)]
        public EntityAttributeDataType ToDataType() { return Properties.EnumOrDefault(Names.ToDataType, EntityAttributeDataType.Default); }
        public MathDataLink ToDataType(EntityAttributeDataType toDataType) { Properties.Enum(Names.ToDataType, toDataType); return this; }
        
        [Bindable(true)]
        public alnevan.galnelio.hub.condition.Condition ItemsCondition()
        {
            return _itemsCondition?.FirstOrDefault();
        }

        public DataLink ItemsCondition(alnevan.galnelio.hub.condition.Condition condition)
        {
            // Clear-then-add keeps at most one condition. Setting A then B leaves B, and passing
            // null leaves an empty list.
            _itemsCondition?.Clear();
            if (condition != null)
            {
                _itemsCondition = _itemsCondition ?? new ConditionCollection(Properties.New(Names.ItemsCondition));
                _itemsCondition.Add(condition);
            }
            return this;
        }

        public MathDataLink(string name)
            : base(name)
        {
        }

        public MathDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // Runs the base first, so the Condition and DependentPaths wrappers are rebuilt before
            // this class adds its own.
            base.onPropertiesSet();
            var condition = Properties.Properties(Names.ItemsCondition);
            if (condition != null)
            {
                _itemsCondition = new ConditionCollection(condition);
            }
        }
    }
}
