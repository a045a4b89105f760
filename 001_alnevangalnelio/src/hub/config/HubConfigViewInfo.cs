/*
 * Property-backed record of a configured view. EntityId and Title live only in Properties. HubInfo
 * and ViewEvent are kept twice: as typed objects in fields for the getters, and as nested property
 * sets under their names. The setters write both copies. onPropertiesSet rebuilds the typed fields
 * from the nested sets when the record is loaded from properties.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.config
{
    public class HubConfigViewInfo : Propertied
    {
        public static class Names
        {
            public const string HubConfigViewInfo = "HubConfigViewInfo";

            public const string EntityId = "EntityId";
            public const string HubInfo = "HubInfo";
            public const string Title = "Title";
            public const string ViewEvent = "ViewEvent";
        }

        private HubInfo _hubInfo;
        private ViewEvent _viewEvent;

        /// <summary>
        /// A missing id reads as 0, because the default passed in is 0.
        /// </summary>
        public long EntityId() => Properties.LongOrDefault(Names.EntityId, default(long)).Value;
        public HubConfigViewInfo EntityId(long entityId) { Properties.Long(Names.EntityId, entityId); return this; }
        
        public HubInfo HubInfo() => _hubInfo;
        /// <summary>
        /// Keeps the object for the getter and writes its Properties under HubInfo, so it is saved
        /// with this record. A null hubInfo passes null properties.
        /// </summary>
        public HubConfigViewInfo HubInfo(HubInfo hubInfo) { _hubInfo = hubInfo; Properties.Properties(Names.HubInfo, hubInfo?.Properties); return this; }
        
        public ViewEvent ViewEvent() => _viewEvent;
        public HubConfigViewInfo ViewEvent(ViewEvent viewEvent) { _viewEvent = viewEvent; Properties.Properties(Names.ViewEvent, viewEvent?.Properties); return this; }
        
        public string Title() => Properties.String(Names.Title);
        public HubConfigViewInfo Title(string title) { Properties.String(Names.Title, title); return this; }
        
        public HubConfigViewInfo() : base(Names.HubConfigViewInfo)
        {
        }

        public HubConfigViewInfo(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Each typed field is rebuilt only when its nested property set exists; when one is
        /// absent, the field keeps whatever it held.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var hubInfoProperties = Properties.Properties(Names.HubInfo);

            if (hubInfoProperties != null)
                _hubInfo = new HubInfo(hubInfoProperties);

            var viewEventProperties = Properties.Properties(Names.ViewEvent);

            if (viewEventProperties != null)
                _viewEvent = new ViewEvent(viewEventProperties);
        }
    }
}
