/*
 * Holds an entity definition name and a HasDataScopeBaseParent flag in a property collection named
 * NotificationEntityDef.
 */
namespace alnevan.galnelio.hub.data
{
    using property;
    using resourcebuilder.attribute;

    public class NotificationEntityDef : Propertied
    {
        private static class Names
        {
            public const string NotificationEntityDef = "NotificationEntityDef";
            public const string EntityDef = "EntityDef";
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public NotificationEntityDef EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public bool HasDataScopeBaseParent()
        {
            // GetValueOrDefault yields false even if BoolOrDefault returns null, so a missing
            // entry reads as false.
            return Properties.BoolOrDefault("HasDataScopeBaseParent", false).GetValueOrDefault();
        }

        public NotificationEntityDef HasDataScopeBaseParent(bool hasDataScopeBaseParent)
        {
            // The key is a literal rather than a Names constant, so the getter and setter must
            // stay spelled alike.
            Properties.Bool("HasDataScopeBaseParent", hasDataScopeBaseParent);
            return this;
        }

        public NotificationEntityDef() : base(Names.NotificationEntityDef)
        {
        }

        public NotificationEntityDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
