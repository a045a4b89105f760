/*
 * Property-backed configuration for a composite cost-unit total: a status path plus an ordered
 * list of composite units. Both live in the underlying PropertyCollection. The unit list is
 * created under the CompositeUnits key on the first add, and onPropertiesSet rebuilds it from that
 * key when the aspect is loaded from stored properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.property;
using System;


namespace alnevan.galnelio.hub.aspect
{
    public class CompositeCostUnitTotalAspect : CostAspect, ICompositeCostUnitTotal
    {
        private EntityDefCostCompositeUnits _compositeUnits;

        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public CompositeCostUnitTotalAspect StatusPath(string statusPath)
        {
            Properties.String(Names.StatusPath, statusPath);
            return this;
        }

        public IOrdered<IEntityDefCostCompositeUnit> CompositeUnits()
        {
            // Returns a shared empty ordered list when no unit has been added or loaded, so
            // callers can iterate without a null check.
            return _compositeUnits ?? OrderedHelper<IEntityDefCostCompositeUnit>.Empty;
        }

        public CompositeCostUnitTotalAspect CompositeUnit(EntityDefCostCompositeUnit compositeUnit)
        {
            if (_compositeUnits == null)
            {
                _compositeUnits = new EntityDefCostCompositeUnits(Properties.New(Names.CompositeUnits));
            }

            _compositeUnits.Add(compositeUnit);
            return this;
        }

        /// <summary>
        /// Passes the tokenizer to each composite unit and does nothing when there are none.
        /// </summary>
        public void Culturize(Func<string,string> tokenizer)
        {
            foreach (var compositeUnit in CompositeUnits())
            {
                compositeUnit.Culturize(tokenizer);
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var compositeUnitProperties = Properties.Properties(Names.CompositeUnits);
            if (compositeUnitProperties != null)
            {
                _compositeUnits = new EntityDefCostCompositeUnits(compositeUnitProperties);
            }
        }

        internal static class Names
        {
            public const string CompositeCostUnitTotal = "CompositeCostUnitTotal";
            public const string StatusPath = "StatusPath";
            public const string CompositeUnits = "CompositeUnits";
        }

        /// <summary>
        /// The parameterless form names the aspect CompositeCostUnitTotal; the other constructors
        /// take a name or existing properties.
        /// </summary>
        public CompositeCostUnitTotalAspect()
            : base(Names.CompositeCostUnitTotal) { }

        public CompositeCostUnitTotalAspect(string name)
           : base(name) { }

        public CompositeCostUnitTotalAspect(PropertyCollection properties)
           : base(properties) { }
    }
}
