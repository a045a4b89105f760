/*
 * Describes cost settings for one entity definition: its name, a list of attribute names, optional
 * edit, tax and behavior nodes, and ordered lists of cost aspects and status sets. Single child
 * objects are stored both as a property node and in a field, so getters return the same instance.
 * The two lists are created lazily by their Add methods or by IBuild.Prepare, and onPropertiesSet
 * rebuilds every field from the nodes present after loading. Culturize walks the cost aspects and
 * passes the tokenizer to each.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.cost.tax;
using alnevan.galnelio.hub.aspect;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.definition.visual.behavior;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.entity.cost
{
    [Bindable(true)]
    public class EntityDefCost : Propertied, IBuild
    {
        #region Public Methods

        [Bindable(true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public EntityDefCost EntityDefName(string entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<string> AttributeNames()
        {
            // The same false flag is passed by the setter below; keep the two calls in step so
            // values are read the way they were written.
            return Properties.Strings(Names.AttributeNames, false);
        }

        public EntityDefCost AttributeNames(IEnumerable<string> attributeNames)
        {
            Properties.Strings(Names.AttributeNames, attributeNames, false);
            return this;
        }

        [Bindable(true)]
        public CostEdit Edit()
        {
            return _edit;
        }

        public EntityDefCost Edit(CostEdit edit)
        {
            // The node and the cached field are updated together, so Edit() returns the instance
            // that was stored.
            Properties.Properties(Names.Edit, edit?.Properties);
            _edit = edit;
            return this;
        }

        [Bindable(true)]
        public IOrdered<CostAspect> CostAspects()
        {
            // Falls back to the shared empty list when no aspect has been added or loaded, so
            // callers such as Culturize can enumerate without a null check.
            return _costAspects ?? OrderedHelper<CostAspect>.Empty;
        }

        public EntityDefCost AddCostAspect(CostAspect costAspect)
        {
            if (_costAspects == null)
            {
                // The first add creates the Aspects node; later adds reuse it.
                _costAspects = new CostAspectCollection(Properties.New(Names.Aspects));
            }
            _costAspects.Add(costAspect);
            return this;
        }

        public EntityDefCost RemoveCostAspect(CostAspect costAspect)
        {
            // Removing from a list that was never created does nothing, and the method still
            // returns this for chaining.
            if (_costAspects != null)
            {
                _costAspects.Remove(costAspect);
            }
            return this;
        }

        [Bindable(true)]
        public IOrdered<EntityDefCostStatusSet> StatusSets()
        {
            // Assigning to the interface type first lets the null-coalescing choose between the
            // concrete collection and the shared empty list.
            IOrdered<EntityDefCostStatusSet> sets = _statusSets;
            return sets ?? OrderedHelper<EntityDefCostStatusSet>.Empty;
        }

        public EntityDefCost AddStatusSet(EntityDefCostStatusSet statusSet)
        {
            if (_statusSets == null)
            {
                // The first add creates the StatusSets node; later adds reuse it.
                _statusSets = new EntityDefCostStatusSetCollection(Properties.New(Names.StatusSets));
            }
            _statusSets.Add(statusSet);
            return this;
        }

        public EntityDefCost RemoveStatusSet(EntityDefCostStatusSet statusSet)
        {
            if (_statusSets != null)
            {
                _statusSets.Remove(statusSet);
            }
            return this;
        }

        [Bindable(true)]
        public EntityDefCostTax Tax()
        {
            return _tax;
        }

        public EntityDefCost Tax(EntityDefCostTax tax)
        {
            Properties.Properties(Names.Tax, tax?.Properties);
            _tax = tax;
            return this;
        }

        [Bindable(true)]
        public CostBehavior CostBehavior()
        {
            return _costBehavior;
        }

        public EntityDefCost CostBehavior(CostBehavior costBehavior)
        {
            Properties.Properties(Names.Behavior, costBehavior?.Properties);
            _costBehavior = costBehavior;
            return this;
        }

        #endregion Public Methods

        #region Constructors

        public EntityDefCost() : base(Names.Cost)
        {
        }

        public EntityDefCost(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region IBuild Members

        /// <summary>
        /// Each aspect rewrites its own text through tokenizer; with no aspects the loop runs over
        /// the empty list and changes nothing.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            foreach (var costAspect in CostAspects())
            {
                costAspect.Culturize(tokenizer);
            }
        }

        /// <summary>
        /// Rebuilds fields from the nodes present after the tree is replaced. An absent node leaves
        /// its field as it was, so a field set earlier survives a reload that lacks its node.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection aspectsProperties = Properties.Properties(Names.Aspects);
            if (aspectsProperties != null)
            {
                _costAspects = new CostAspectCollection(aspectsProperties);
            }
            PropertyCollection statusSetsProperties = Properties.Properties(Names.StatusSets);
            if (statusSetsProperties != null)
            {
                _statusSets = new EntityDefCostStatusSetCollection(statusSetsProperties);
            }
            PropertyCollection editProperties = Properties.Properties(Names.Edit);
            if (editProperties != null)
            {
                _edit = new CostEdit(editProperties);
            }
            PropertyCollection taxProperties = Properties.Properties(Names.Tax);
            if (taxProperties != null)
            {
                _tax = new EntityDefCostTax(taxProperties);
            }
            PropertyCollection behaviorProperties = Properties.Properties(Names.Behavior);
            if (behaviorProperties != null)
            {
                _costBehavior = new CostBehavior(behaviorProperties);
            }
        }

        /// <summary>
        /// Creates only the two lists; Edit, Tax and CostBehavior stay null unless they are set or
        /// loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_costAspects == null)
            {
                _costAspects = new CostAspectCollection(Properties.New(Names.Aspects));
            }
            if (_statusSets == null)
            {
                _statusSets = new EntityDefCostStatusSetCollection(Properties.New(Names.StatusSets));
            }
        }

        #endregion IBuild Members

        #region Private

        private EntityDefCostCompositeUnits _compositeUnits;

        private IOrdered<CostAspect> _costAspects;

        private CostEdit _edit;

        private EntityDefCostTax _tax;

        private CostBehavior _costBehavior;

        private EntityDefCostStatusSetCollection _statusSets;

        /// <summary>
        /// Keys shared by the getters, setters, lazy creators and onPropertiesSet; Cost is the root
        /// node name used by the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const string Cost = "Cost";
            public const string EntityDefName = "EntityDefName";
            public const string AttributeNames = "AttributeNames";
            public const string Edit = "Edit";
            public const string Aspects = "Aspects";
            public const string Tax = "Tax";
            public const string Behavior = "Behavior";
            public const string StatusSets = "StatusSets";
        }

        #endregion Private
    }
}
