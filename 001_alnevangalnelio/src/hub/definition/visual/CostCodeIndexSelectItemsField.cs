/*
 * Defines the items-field form of the cost code index selector, with the same members as the query
 * field variant. It keeps a selection mode, an entity definition name, a domain-scoping flag and
 * one filter condition in its properties. Datatize supplies the entity definition from the
 * attribute when it is missing. onPropertiesSet rebuilds the filter wrapper after a load.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CostCodeIndexSelectItemsField: ItemsField<CostCodeIndexSelectItemsField>, ICostCodeIndexSelect<CostCodeIndexSelectItemsField>
    {
        /// <summary>
        /// Null until a condition is set or loaded, and it holds at most one condition when written
        /// through SetFilterCondition.
        /// </summary>
        protected ConditionCollection? _filterConditions;
        
        /// <summary>
        /// Registers under the name "CostCodeIndexSelect", the same name the query field variant
        /// uses.
        /// </summary>
        public CostCodeIndexSelectItemsField() : base("CostCodeIndexSelect")
        {
        }

        public CostCodeIndexSelectItemsField(PropertyCollection properties) : base(properties)
        {
        }

        public SelectionMode SelectionMode()
        {
            // Reads SelectionMode.Default when the key is absent.
            return Properties.EnumOrDefault("SelectionMode", alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
        }

        public CostCodeIndexSelectItemsField SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum("SelectionMode", selectionMode);
            return this;
        }
        
        [Bindable(false)]
        public bool IsDomainScoped()
        {
            // Reads false unless true was stored.
            return Properties.BoolOrDefault("IsDomainScoped", false)!.Value;
        }

        public CostCodeIndexSelectItemsField IsDomainScoped(bool isDomainScoped)
        {
            Properties.Bool("IsDomainScoped", isDomainScoped);
            return this;
        }

        public string? EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public CostCodeIndexSelectItemsField EntityDef(string? entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }
        
        [Bindable(true)]
        public Condition? FilterConditions() => _filterConditions?.FirstOrDefault();
        
        public CostCodeIndexSelectItemsField FilterCondition(Condition? condition)
        {
            SetFilterCondition(condition);
            return this;
        }

        public void SetFilterCondition(Condition? filterCondition)
        {
            // Any previous condition is removed first. Passing null therefore empties the
            // collection but does not remove it, and later reads return null.
            _filterConditions?.Clear();
            
            if (filterCondition != null)
            {
                if (_filterConditions == null) _filterConditions = new ConditionCollection(Properties.New("FilterConditions"));
                _filterConditions!.Add(filterCondition);
            }
        }

        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef? entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
            
            // A non-empty configured name is kept. Otherwise the name is taken from the
            // attribute's entity def composite name, which is null when that def is null.
            if (string.IsNullOrEmpty(EntityDef())) EntityDef(entityDefAttributeEntityDef?.GetCompositeName());
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // After a load the wrapper is rebuilt over the stored "FilterConditions" collection,
            // so the filter getter sees loaded data.
            if (Properties.Properties("FilterConditions") is {} filterConditions) _filterConditions = new ConditionCollection(filterConditions);
        }

    }
}
