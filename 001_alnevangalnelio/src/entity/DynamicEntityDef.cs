/*
 * Loadable definition of a dynamic entity: its ids, name, parent definitions and active flag, with
 * its attributes held as DynamicAttributeDef items.
 */
using System.Collections.Generic;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(alnevan.galnelio.entity.loader.DynamicEntityDefLoader))]
    public class DynamicEntityDef
    {
        public const string DynamicEntityDefPrefix = "ded_";

        public long DynamicEntityDefId { get; set; }
        public int AppId { get; set; }
        public string Name { get; set; }
        public int EntityDefId { get; set; }
        public string ParentEntityDefs { get; set; }
        public bool IsActive { get; set; }
        public List<DynamicAttributeDef> Attributes { get; set; }

        /// <summary>
        /// Starts Attributes as an empty list, so it is not null after construction unless the
        /// setter later assigns null.
        /// </summary>
        public DynamicEntityDef()
        {
            Attributes = new List<DynamicAttributeDef>();
        }

    }
}
