/*
 * Names the entity to locate by its entity definition and key; the default constructor starts Key
 * as a new EntityKey, so Key is not null.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.navigation
{
    public class NavigationPathRequest
    {
        public string EntityDef { get; set; }

        public EntityKey Key { get; set; }

        public NavigationPathRequest()
        {
            Key = new EntityKey();
        }

        public NavigationPathRequest(NavigationPathRequest npr)
        {
            this.EntityDef = npr.EntityDef;
            this.Key = npr.Key;
        }
    }
}
