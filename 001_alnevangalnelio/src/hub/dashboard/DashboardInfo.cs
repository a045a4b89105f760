/*
 * Holds a dashboard definition and an ownership flag over one property collection. The definition
 * is kept twice: as a cached DashboardDef field and as the child collection named Def. The setter
 * writes both, and onPropertiesSet rebuilds the field from that child when the object is loaded
 * from existing properties.
 */
namespace alnevan.galnelio.hub.dashboard
{
    using definition.dashboard;
    using property;

    public class DashboardInfo : Propertied
    {
        private DashboardDef _def;

        public DashboardDef Def()
        {
            return _def;
        }

        public DashboardInfo Def(DashboardDef def)
        {
            _def = def;
            Properties.Properties("Def", def == null ? null : def.Properties);
            if (def != null)
            {
                // Sets IncludeIfEmpty on the definition's own collection after it is attached; a
                // null definition skips this step.
                def.Properties.IncludeIfEmpty = true;
            }

            return this;
        }

        public bool IsOwner()
        {
            // A missing IsOwner entry reads as false.
            return Properties.BoolOrDefault("IsOwner", false).Value;
        }

        public DashboardInfo IsOwner(bool isOwner)
        {
            Properties.Bool("IsOwner", isOwner);
            return this;
        }

        public DashboardInfo() : base("DashboardInfo")
        {
        }

        public DashboardInfo(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties("Def");
            if (p != null)
            {
                _def = new DashboardDef(p);
            }
        }
    }
}
