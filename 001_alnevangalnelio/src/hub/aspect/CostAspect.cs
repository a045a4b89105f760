/*
 * Base for cost aspect configurations stored in a PropertyCollection. Create maps the collection's
 * property name to the matching aspect subclass and returns null for any unrecognised name.
 * Subclasses override Culturize, which is a no-op here, and NeedsAttributeNames, which returns
 * false here.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.aspect
{
    public abstract class CostAspect : Propertied
    {
        public CostAspect(string name) : base(name) { }
        public CostAspect(PropertyCollection properties) : base(properties) { }

        public virtual void Culturize(Func<string,string> tokenizer){}

        public virtual bool NeedsAttributeNames()
        {
            return false;
        }

        /// <summary>
        /// Names are matched exactly, so a casing difference falls through to null.
        /// </summary>
        public static CostAspect Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "CostType": return new CostTypeAspect(properties);
                case "CostUnitTotal": return new CostUnitTotalAspect(properties);
                case "SummedCompositeCostUnitTotal": return new SummedCompositeCostUnitTotalAspect(properties);
                case "SequencedCompositeCostUnitTotal": return new SequencedCompositeCostUnitTotalAspect(properties);
                case "CostUnitStatusMap": return new CostUnitStatusMapAspect(properties);
                default: return null;
            }
        }
    }
}
