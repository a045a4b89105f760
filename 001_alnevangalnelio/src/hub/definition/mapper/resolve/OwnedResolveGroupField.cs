/*
 * Defines the fields of an owned resolve group. An abstract base holds a Field path, a WhenExists
 * string and one optional condition, and a collection builds each element through the base's
 * Create switch. Sum and TotalCount are two of the field kinds. Create picks the subclass from the
 * stored property name, using each subclass's Names constant where one exists, so the key stays
 * equal to what that default constructor passes to base. The condition lives in a
 * ConditionCollection under "Condition", cached in a field and rebuilt in onPropertiesSet.
 */
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    public abstract class OwnedResolveGroupField : Propertied
    {
        private ConditionCollection _condition;
        [Bindable(true)][PathEditor]
        public string Field() { return Properties.String("Field"); }
        public OwnedResolveGroupField Field(string field) { Properties.String("Field", field); return this; }
        [Bindable(true)]
        public string WhenExists() { return Properties.String("WhenExists"); }
        public OwnedResolveGroupField WhenExists(string field) { Properties.String("WhenExists", field); return this; }
        [Bindable(true)]
        public Condition Condition() { return _condition?.FirstOrDefault(); }
        /// <summary>
        /// Keeps at most one condition: clears the existing collection, then adds a non-null value,
        /// creating the collection on first non-null use. Passing null leaves no condition.
        /// </summary>
        public OwnedResolveGroupField Condition(Condition condition)
        {
            _condition?.Clear();
            if (condition != null)
            {
                if (_condition == null)
                    _condition = new ConditionCollection(Properties.New("Condition"));

                _condition.Add(condition);
            }

            return this;
        }
        public OwnedResolveGroupField(string name) : base(name)
        {
        }
        public OwnedResolveGroupField(PropertyCollection properties) : base(properties)
        {
        }
        /// <summary>
        /// Count and Concatenate are matched by literal strings, Sum and TotalCount by constants.
        /// An unrecognised name returns null.
        /// </summary>
        public static OwnedResolveGroupField Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case OwnedResolveGroupSumField.Names.Sum: return new OwnedResolveGroupSumField(properties);
                case "Count": return new OwnedResolveGroupCountField(properties);
                case "Concatenate": return new OwnedResolveGroupConcatenateField(properties);
                case OwnedResolveGroupTotalCount.Names.TotalCount : return new OwnedResolveGroupTotalCount(properties);
            }

            return null;
        }

        /// <summary>
        /// Replaces the cached collection only when a "Condition" sub-collection is stored;
        /// otherwise the current cache stays as it is.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditionProperties = Properties.Properties("Condition");
            if (conditionProperties != null)
                _condition = new ConditionCollection(conditionProperties);
        }
    }

    /// <summary>
    /// Passes OwnedResolveGroupField.Create to the base collection as its element factory, so
    /// stored entries go through the switch above.
    /// </summary>
    public class OwnedResolveGroupFieldCollection : PropertiedCollection<OwnedResolveGroupField>
    {
        public OwnedResolveGroupFieldCollection(string collectionName) : base(collectionName, OwnedResolveGroupField.Create)
        {
        }
        public OwnedResolveGroupFieldCollection(PropertyCollection propertyCollection) : base(propertyCollection, OwnedResolveGroupField.Create)
        {
        }
    }

    /// Sum=(string){
    ///    Paths=(string){}
    ///    DefaultValueWhenEmpty=(string){}
    /// }
    [Bindable(true)]
    public class OwnedResolveGroupSumField : OwnedResolveGroupField
    {
        [Bindable(true)]
        public string Paths() { return Properties.String("Paths"); }
        public OwnedResolveGroupSumField Paths(string paths) { Properties.String("Paths", paths); return this; }
        [Bindable(true)]
        public string DefaultValueWhenEmpty() { return Properties.String(Names.DefaultValueWhenEmpty); }
        public OwnedResolveGroupSumField DefaultValueWhenEmpty(string defaultValueWhenEmpty) { Properties.String(Names.DefaultValueWhenEmpty, defaultValueWhenEmpty); return this; }
        [Bindable(true)]
        public string Variables() { return Properties.String(Names.Variables); }
        public OwnedResolveGroupSumField Variables(string variables) { Properties.String(Names.Variables, variables); return this; }

        public OwnedResolveGroupSumField() : base(Names.Sum)
        {
        }
        public OwnedResolveGroupSumField(PropertyCollection properties) : base(properties)
        {
        }
        /// <summary>
        /// Names.Sum is both the Create case label and the default constructor's name, so changing
        /// it changes both.
        /// </summary>
        public static class Names
        {
            public const string Sum = "Sum";
            public const string Variables = "Variables";
            public const string DefaultValueWhenEmpty = "DefaultValueWhenEmpty";
        }
    }

    [Bindable(true)]
    public class OwnedResolveGroupTotalCount : OwnedResolveGroupField
    {
        /// <summary>
        /// TotalCount declares its own Variables key, separate from the Sum field's constant,
        /// though both hold the same string.
        /// </summary>
        public static class Names
        {
            public const string TotalCount = "TotalCount";
            public const string Variables = "Variables";
        }
        [Bindable(true)]
        public string Variables() { return Properties.String(Names.Variables); }
        public OwnedResolveGroupTotalCount Variables(string variables) { Properties.String(Names.Variables, variables); return this; }

        public OwnedResolveGroupTotalCount() : base(Names.TotalCount)
        {
        }
        public OwnedResolveGroupTotalCount(PropertyCollection properties) : base(properties)
        {
        }
    }
}
