/*
 * Property-backed list of cost aspects that uses CostAspect.Create as its factory for turning
 * stored property collections into aspects.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.aspect
{
    public class CostAspectCollection : PropertiedCollection<CostAspect>
    {
        public CostAspectCollection(string name)
            : base(name, (Func<PropertyCollection, CostAspect>)CostAspect.Create) { }

        public CostAspectCollection(PropertyCollection properties)
            : base(properties, (Func<PropertyCollection, CostAspect>)CostAspect.Create) { }
    }
}
