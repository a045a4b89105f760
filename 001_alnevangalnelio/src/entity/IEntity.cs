using alnevan.galnelio.entity.def;
using alnevan.galnelio.entity.def.attribute;
using alnevan.galnelio.localization;
using alnevan.galnelio.logging;
using alnevan.galnelio.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Anything addressed by an EntityKey.
    /// </summary>
    public interface IEntity
    {
        EntityKey Key { get; set; }
    }
}
