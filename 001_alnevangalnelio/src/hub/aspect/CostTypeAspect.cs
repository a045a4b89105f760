/*
 * Cost-type aspect configuration holding the attribute path that carries the cost type. TypePath
 * falls back to the literal path CostType when no value is stored, so an unconfigured aspect reads
 * the CostType attribute.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.entity.cost;

namespace alnevan.galnelio.hub.aspect
{
    public class CostTypeAspect : CostAspect
    {
        public string TypePath()
        {
            return Properties.String(Names.TypePath) ?? Names.CostType;
        }

        public CostTypeAspect TypePath(string typePath)
        {
            Properties.String(Names.TypePath, typePath);
            return this;
        }

        internal static class Names
        {
            public const string CostType = "CostType";
            public const string TypePath = "TypePath";
        }

        public CostTypeAspect()
            : base(Names.CostType) { }

        public CostTypeAspect(PropertyCollection properties)
            : base(properties) { }
    }
}
