/*
 * Presents the shared default-value fields as a property bag in the inherited Properties
 * collection. Data type, culture code, Remove and value type are read and written there under
 * string keys on each call, and fluent setters return the instance. Conditions are cached in a
 * ConditionCollection field. That field is created lazily under a child property set, rebuilt from
 * stored data in onPropertiesSet, and forced into existence by IBuild.Prepare. Until then the
 * getter returns a shared empty sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.generators;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    [PropertyAttribute<ConditionCollection>("Condition")]
    [PropertyAttribute<EntityAttributeDataType>("DataType")]
    [StringProperty("CultureCode")]
    [BoolProperty("Remove")]
    [PropertyAttribute<DefaultValueType>("Type")]
    [Bindable(true)]
    public class DefaultValueBasePropertied : Propertied, IBuild
    {
        public DefaultValueBasePropertied() : base("DefaultValueBasePropertied")
        {
        }   
        
        public DefaultValueBasePropertied(PropertyCollection properties) : base(properties)
        {
        }   
        
        /// <summary>
        /// Cached over the Condition child property set; null until first use, Prepare, or
        /// onPropertiesSet finds stored data.
        /// </summary>
        private ConditionCollection _condition;
        [Bindable(true)]
        public IOrdered<Condition> Condition()
        {
            // Returns a shared empty sequence instead of null when no conditions exist.
            return _condition ?? OrderedHelper<Condition>.Empty;
        }
        /// <summary>
        /// Appends to any existing conditions; null or empty input changes nothing and creates no
        /// child property set.
        /// </summary>
        public DefaultValueBasePropertied Condition(IEnumerable<Condition> condition)
        {
            if(condition != null && condition.Any())
            {
                if(_condition == null)
                {
                    _condition = new ConditionCollection(Properties.New("Condition"));
                }
                _condition.AddRange(condition);
            }
            return this;
        }
        public DefaultValueBasePropertied AddCondition(Condition condition)
        {
            if(_condition == null)
            {
                _condition = new ConditionCollection(Properties.New("Condition"));
            }
            _condition.Add(condition);
            return this;
        }
        /// <summary>
        /// Does nothing when no condition collection exists yet.
        /// </summary>
        public DefaultValueBasePropertied RemoveCondition(Condition condition)
        {
            _condition?.Remove(condition);
            return this;
        }
        
        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            // A missing data type reads as AutoNumber.
            return Properties.EnumOrDefault<EntityAttributeDataType>("DataType", EntityAttributeDataType.AutoNumber);
        }
        public DefaultValueBasePropertied DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum<EntityAttributeDataType>("DataType", dataType);
            return this;
        }
        
        [Bindable(true)]
        public string CultureCode()
        {
            return Properties.String("CultureCode");
        }
        public DefaultValueBasePropertied CultureCode(string cultureCode)
        {
            Properties.String("CultureCode", cultureCode);
            return this;
        }
        
        [Bindable(true)]
        public bool Remove()
        {
            // A missing flag reads as false.
            return Properties.BoolOrDefault("Remove", false).Value;
        }
        public DefaultValueBasePropertied Remove(bool remove)
        {
            Properties.Bool("Remove", remove);
            return this;
        }
        
        [Bindable(true)]
        public DefaultValueType Type()
        {
            // A missing value type reads as DefaultValueType.Default.
            return Properties.EnumOrDefault<DefaultValueType>("Type", DefaultValueType.Default);
        }
        public DefaultValueBasePropertied Type(DefaultValueType type)
        {
            Properties.Enum<DefaultValueType>("Type", type);
            return this;
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rebuilds the cache only when the stored entry is a PropertyCollection; a missing
            // entry or any other type sets the field back to null.
            _condition = Properties.Properties("Condition") is PropertyCollection condition ? new ConditionCollection(condition) : null;
        }

        /// <summary>
        /// Guarantees the condition field is non-null after it runs.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_condition == null)
            {
                _condition = new ConditionCollection(Properties.New("Condition"));
            }
        }
    }
}
