/*
 * Equality comparer that treats two item definitions as equal when their Definition strings are
 * equal, for use in hashed sets, dictionaries or distinct queries.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationItemDefinitionComparer : IEqualityComparer<CostMarkupCalculationItemDefinition>
    {
        public bool Equals(CostMarkupCalculationItemDefinition x, CostMarkupCalculationItemDefinition y)
        {
            // Any null argument, including both being null, gives false.
            if(x != null && y != null)
            {
                return x.Definition.Equals(y.Definition);
            }

            return false;
        }

        public int GetHashCode(CostMarkupCalculationItemDefinition obj)
        {
            if(obj != null)
            {
                var asCalcItemDef = obj as CostMarkupCalculationItemDefinition;
                if(asCalcItemDef != null)
                {
                    return asCalcItemDef.Definition.GetHashCode();
                }
            }

            // A null argument gets the comparer object's own hash code.
            return base.GetHashCode();
        }
    }
}

// eof "CostMarkupCalculationItemDefinitionComparer.cs"
