/*
 * Hub event for a copy operation whose data lives in its property collection. The entity
 * definition, entity id and navigate data are read and written straight through Properties, while
 * the copy directive is also cached in a field. That field is filled either by the Copy setter or
 * by onPropertiesSet, which rebuilds a CopyDirective from the stored "Copy" properties when an
 * event is loaded from a collection. Setters return the event so calls can be chained.
 */
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Describes a CopyEvent.
    /// </summary>
    public class CopyEvent : HubEvent<CopyEvent>
    {
        #region private members
        private CopyDirective _copy;
        #endregion  private members

        #region public overrides

        public override string EventName => Names.Copy;

        #endregion public overrides

        #region public methods

        /// <summary>
        /// Returns the cached directive rather than rereading Properties, so it reflects the last
        /// setter call or the last onPropertiesSet rebuild, and is null if neither supplied one.
        /// </summary>
        public CopyDirective Copy()
        {
            { return _copy; }
        }

        public CopyEvent Copy(CopyDirective copy)
        {
            _copy = copy;
            // Stores the directive's own property collection under the same key that
            // onPropertiesSet reads, so a reloaded event gets a directive rebuilt from it; a null
            // directive passes null here.
            Properties.Properties(Names.Copy, copy?.Properties);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public CopyEvent EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public long? EntityId()
        {
            return Properties.LongOrDefault(Names.EntityId);
        }

        public CopyEvent EntityId(long? entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }

        public string NavigateData()
        {
            return Properties.String(Names.NavigateData);
        }

        public CopyEvent NavigateData(string navigateData)
        {
            Properties.String(Names.NavigateData, navigateData);
            return this;
        }

        #endregion public methods

        #region constructors

        public CopyEvent() : base(Names.CopyEvent)
        {
        }

        public CopyEvent(HubPath hubPath) : base(Names.CopyEvent, hubPath)
        {
        }

        public CopyEvent(property.PropertyCollection properties) : base(properties)
        {
        }

        #endregion constructors

        #region public overrides

        public override string GetEventLabel()
        {
            return HubPath()?.ToString() ?? string.Empty;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            //Copy
            var copy = Properties.Properties(Names.Copy);
            if (copy != null)
            {
                _copy = new CopyDirective(copy);
            }
        }

        #endregion public overrides

        /// <summary>
        /// IHubEvent names specific to a CopyEvent.
        /// </summary>
        private static class Names
        {
            public const string CopyEvent = "CopyEvent";
            public const string Copy = "Copy";
            public const string EntityDef = "EntityDef";
            public const string EntityId = "EntityId";
            public const string NavigateData = "NavigateData";
        }
    }
}
