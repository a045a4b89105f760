/*
 * Minimal contract for an object identified by a settable EntityKey.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.entity
{
    public interface IEntity
    {
        EntityKey Key { get; set; }
    }
}
