/*
 * Defines a query field that selects cost code index entries. It stores a selection mode, an
 * entity definition name, a domain-scoping flag and one filter condition in its properties.
 * Datatize fills in the entity definition from the bound attribute when none was configured.
 * onPropertiesSet rebuilds the filter wrapper from stored properties.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{

    public class CostCodeIndexSelect: QueryField<CostCodeIndexSelect>, ICostCodeIndexSelect<CostCodeIndexSelect>
    {
        public override string Type => "CostCodeIndexSelect";
        
        /// <summary>
        /// When filled through SetFilterCondition, this holds at most one condition. It stays null
        /// until a condition is set or loaded.
        /// </summary>
        protected ConditionCollection? _filterConditions;

        public CostCodeIndexSelect() : base("CostCodeIndexSelect")
        {
        }

        public CostCodeIndexSelect(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Falls back to SelectionMode.Default when no mode is stored.
        /// </summary>
        public SelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault("SelectionMode", alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
        }

        public CostCodeIndexSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum("SelectionMode", selectionMode);
            return this;
        }

        [Bindable(true)]
        public string? EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public CostCodeIndexSelect EntityDef(string? entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        [Bindable(true)]
        public Condition? FilterConditions() => _filterConditions?.FirstOrDefault();

        public CostCodeIndexSelect FilterCondition(Condition? condition)
        {
            SetFilterCondition(condition);
            return this;
        }

        public void SetFilterCondition(Condition? filterCondition)
        {
            // Clearing first makes this a replace, not an append. Setting A and then B leaves only
            // B. Setting A and then null leaves an empty collection, so FilterConditions returns
            // null.
            _filterConditions?.Clear();
            
            if (filterCondition != null)
            {
                if (_filterConditions == null) _filterConditions = new ConditionCollection(Properties.New("FilterConditions"));
                _filterConditions!.Add(filterCondition);
            }
        }

        [Bindable(false)]
        public bool IsDomainScoped()
        {
            // The flag reads as false unless true was stored.
            return Properties.BoolOrDefault("IsDomainScoped", false)!.Value;
        }

        public CostCodeIndexSelect IsDomainScoped(bool isDomainScoped)
        {
            Properties.Bool("IsDomainScoped", isDomainScoped);
            return this;
        }

        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef? entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
            
            // A configured entity definition wins. Only a null or empty value is replaced by the
            // composite name of the attribute's entity def, and that name is itself null when no
            // entity def is given.
            if (string.IsNullOrEmpty(EntityDef())) EntityDef(entityDefAttributeEntityDef?.GetCompositeName());
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Restores the condition wrapper over the stored "FilterConditions" collection so that
            // FilterConditions can read it after a load.
            if (Properties.Properties("FilterConditions") is {} filterConditions) _filterConditions = new ConditionCollection(filterConditions);
        }
    }
}
