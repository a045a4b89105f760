/*
 * One document type entry of a portfolio manage form, holding labels, default names, entity
 * definition names, data tags and flags, plus an optional child entity cost and cost type lookup
 * list. Plain values live only in the property collection and are read back on every getter call.
 * The two object values are also cached in fields: their setters write both the field and the
 * properties, and onPropertiesSet rebuilds the fields from properties after loading. Culturize
 * localizes the five user-facing text values and leaves keys, data tags and entity names
 * untouched.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class PortfolioManageDocumentType : Propertied
    {
        /// <summary>
        /// Cached wrapper over the ChildEntityDefCost properties, kept in step by its setter and by
        /// onPropertiesSet.
        /// </summary>
        private EntityDefCost _childEntityDefCost;
        /// <summary>
        /// Cached lookup list, set by its setter or rebuilt from the CostTypeLookupList properties
        /// on load.
        /// </summary>
        private LookupList _costTypeLookupList;

        [Bindable(true)]
        [DataTagEditor]
        public string ActivityCodeDataTag()
        {
            return Properties.String(Names.ActivityCodeDataTag);
        }

        public PortfolioManageDocumentType ActivityCodeDataTag(string activityCodeDataTag)
        {
            Properties.String(Names.ActivityCodeDataTag, activityCodeDataTag);
            return this;
        }

        [Bindable(true)]
        public bool ActivityCodeRequired()
        {
            // BoolOrDefault with false makes a missing entry read as false.
            return Properties.BoolOrDefault(Names.ActivityCodeRequired, false).Value;
        }

        public PortfolioManageDocumentType ActivityCodeRequired(bool activityCodeRequired)
        {
            Properties.Bool(Names.ActivityCodeRequired, activityCodeRequired);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string AddChildLabel()
        {
            return Properties.String(Names.AddChildLabel);
        }

        public PortfolioManageDocumentType AddChildLabel(string addChildLabel)
        {
            Properties.String(Names.AddChildLabel, addChildLabel);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string AddLabel()
        {
            return Properties.String(Names.AddLabel);
        }

        public PortfolioManageDocumentType AddLabel(string addLabel)
        {
            Properties.String(Names.AddLabel, addLabel);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string ChildEntityDef()
        {
            return Properties.String(Names.ChildEntityDef);
        }

        public PortfolioManageDocumentType ChildEntityDef(string childEntityDef)
        {
            // Only the entity definition name is stored here; the cost for the child is held
            // separately under ChildEntityDefCost.
            Properties.String(Names.ChildEntityDef, childEntityDef);
            return this;
        }

        [Bindable(false)]
        public EntityDefCost ChildEntityDefCost()
        {
            return _childEntityDefCost;
        }

        public PortfolioManageDocumentType ChildEntityDefCost(EntityDefCost childEntityDefCost)
        {
            // The kept object is a new EntityDefCost over a new PropertyCollection made from the
            // given cost's properties under the ChildEntityDefCost name, so it is not the caller's
            // instance. A null argument leaves the field null.
            _childEntityDefCost = childEntityDefCost != null ? new EntityDefCost(new PropertyCollection(childEntityDefCost.Properties, Names.ChildEntityDefCost)) : null;
            // The wrapper's properties are written, not the argument's, so the stored entry and
            // the cached field refer to the same collection.
            Properties.Properties(Names.ChildEntityDefCost, _childEntityDefCost?.Properties);
            return this;
        }

        [Bindable(true)]
        [DataTagEditor]
        public string CostTypeDataTag()
        {
            return Properties.String(Names.CostTypeDataTag);
        }

        public PortfolioManageDocumentType CostTypeDataTag(string costTypeDataTag)
        {
            Properties.String(Names.CostTypeDataTag, costTypeDataTag);
            return this;
        }

        [Bindable(true)]
        [LookupListEditor]
        public string CostTypeLookup()
        {
            return Properties.String(Names.CostTypeLookup);
        }

        public PortfolioManageDocumentType CostTypeLookup(string costTypeLookup)
        {
            Properties.String(Names.CostTypeLookup, costTypeLookup);
            return this;
        }

        [Bindable(false)]
        public LookupList CostTypeLookupList()
        {
            return _costTypeLookupList;
        }

        public PortfolioManageDocumentType CostTypeLookupList(LookupList costTypeLookupList)
        {
            // Unlike the cost setter, the field keeps the caller's object itself, while the stored
            // entry gets a new PropertyCollection made from its properties under the
            // CostTypeLookupList name.
            _costTypeLookupList = costTypeLookupList;
            // A new PropertyCollection is built even when the list is null, with null passed as
            // its source.
            Properties.Properties(Names.CostTypeLookupList, new PropertyCollection(costTypeLookupList?.Properties, Names.CostTypeLookupList));
            return this;
        }

        [Bindable(true)]
        public string DefaultNewChildEntityName()
        {
            return Properties.String(Names.DefaultNewChildEntityName);
        }

        public PortfolioManageDocumentType DefaultNewChildEntityName(string defaultNewChildEntityName)
        {
            Properties.String(Names.DefaultNewChildEntityName, defaultNewChildEntityName);
            return this;
        }

        [Bindable(true)]
        public string DefaultNewEntityName()
        {
            return Properties.String(Names.DefaultNewEntityName);
        }

        public PortfolioManageDocumentType DefaultNewEntityName(string defaultNewEntityName)
        {
            Properties.String(Names.DefaultNewEntityName, defaultNewEntityName);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public PortfolioManageDocumentType EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PortfolioManageDocumentType Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        [PathEditor(Names.EntityDef)]
        public string NameAttribute()
        {
            return Properties.String(Names.NameAttribute);
        }

        public PortfolioManageDocumentType NameAttribute(string nameAttribute)
        {
            Properties.String(Names.NameAttribute, nameAttribute);
            return this;
        }

        [Bindable(true)]
        [DataTagEditor]
        public string PJMCodeDataTag()
        {
            return Properties.String(Names.PJMCodeDataTag);
        }

        public PortfolioManageDocumentType PJMCodeDataTag(string pjmCodeDataTag)
        {
            Properties.String(Names.PJMCodeDataTag, pjmCodeDataTag);
            return this;
        }
        
        [Bindable(true)]
        public bool PJMCodeEnabled()
        {            
            // A missing entry reads as false.
            return Properties.BoolOrDefault(Names.PJMCodeEnabled, false).Value;
        }

        public PortfolioManageDocumentType PJMCodeEnabled(bool pjmCodesEnabled)
        {
            Properties.Bool(Names.PJMCodeEnabled, pjmCodesEnabled);
            return this;
        }

        [Bindable(true)]
        public bool PJMCodeRequired()
        {
            return Properties.BoolOrDefault(Names.PJMCodeRequired, false).Value;
        }

        public PortfolioManageDocumentType PJMCodeRequired(bool pjmCodeRequired)
        {
            Properties.Bool(Names.PJMCodeRequired, pjmCodeRequired);
            return this;
        }

        /// <summary>
        /// New entries are created under the name DocumentType, the same text as
        /// Names.PortfolioManageDocumentType.
        /// </summary>
        public PortfolioManageDocumentType()
            : base("DocumentType")
        {
        }

        public PortfolioManageDocumentType(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each cached object is rebuilt only when its entry exists; otherwise the field keeps
            // the value it already had.
            PropertyCollection childEntityDefCost = Properties.Properties(Names.ChildEntityDefCost);
            if (childEntityDefCost != null)
            {
                _childEntityDefCost = new EntityDefCost(childEntityDefCost);
            }

            PropertyCollection costTypeLookupList = Properties.Properties(Names.CostTypeLookupList);
            if (costTypeLookupList != null)
            {
                _costTypeLookupList = new LookupList(costTypeLookupList);
            }
        }

        /// <summary>
        /// This method is public, and PortfolioManage calls it for each entry from its own
        /// culturize. Each of the five values is replaced by the tokenizer's result for its current
        /// text.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            AddChildLabel(tokenizer(AddChildLabel()));
            AddLabel(tokenizer(AddLabel()));
            DefaultNewChildEntityName(tokenizer(DefaultNewChildEntityName()));
            DefaultNewEntityName(tokenizer(DefaultNewEntityName()));
            Label(tokenizer(Label()));
        }

        private static class Names
        {
            public const string PortfolioManageDocumentType = "DocumentType";
            public const string ActivityCodeDataTag = "ActivityCodeDataTag";
            public const string ActivityCodeRequired = "ActivityCodeRequired";
            public const string AddChildLabel = "AddChildLabel";
            public const string AddLabel = "AddLabel";
            public const string ChildEntityDef = "ChildEntityDef";
            public const string ChildEntityDefCost = "ChildEntityDefCost";
            public const string CostTypeDataTag = "CostTypeDataTag";
            public const string CostTypeLookup = "CostTypeLookup";
            public const string CostTypeLookupList = "CostTypeLookupList";
            public const string DefaultNewChildEntityName = "DefaultNewChildEntityName";
            public const string DefaultNewEntityName = "DefaultNewEntityName";
            public const string EntityDef = "EntityDef";
            public const string Label = "Label";
            public const string NameAttribute = "NameAttribute";
            public const string PJMCodeDataTag = "PJMCodeDataTag";
            /// <summary>
            /// The stored key is PJMCodesEnabled, which differs from the member name; changing it
            /// would stop reading values already saved under that key.
            /// </summary>
            public const string PJMCodeEnabled = "PJMCodesEnabled";
            public const string PJMCodeRequired = "PJMCodeRequired";
        }
    }
}
