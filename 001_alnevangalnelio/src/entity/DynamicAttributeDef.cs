/*
 * Loadable definition of one dynamic attribute: its ids, name, label, data type, linked entity
 * definition, cardinality and active flag.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(alnevan.galnelio.entity.loader.DynamicAttributeDefLoader))]
    public class DynamicAttributeDef
    {
        public long DynamicAttributeDefId { get; set; }
        public int AttributeNameId { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Nullable, so an attribute may have no data type set.
        /// </summary>
        public EntityAttributeDataType? DataType { get; set; }
        public string LinkedEntityDef { get; set; }
        public Cardinality Cardinality { get; set; }
        public bool IsActive { get; set; }
    }
}
