/*
 * Hub event named "SetConfigEntity" whose settings live in Properties. AppName, PartitionId and
 * ViewEvent are redeclared with new so the setters return this type for chaining. Deactivate and
 * Override are flags that read false when unset. ViewEvent is also kept as a typed field, which
 * the setter fills and onPropertiesSet rebuilds from the nested property set. ContinueEvent and
 * ContinueMode are stored under literal keys. The label is the AppName or "".
 */
using alnevan.galnelio.hub.view;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.config
{
    public class SetConfigEntityEvent : HubEvent<SetConfigEntityEvent>
    {
        private static class Names
        {
            public const string SetConfigEntityEvent = "SetConfigEntity";

            public const string Deactivate = "Deactivate";
            public const string Override = "Override";
            public const string ViewEvent = "ViewEvent";
        }
        
        private ViewEvent _viewEvent;

        /// <summary>
        /// new hides the base member, so the call returns SetConfigEntityEvent. A call through a
        /// base-typed reference reaches the base member instead.
        /// </summary>
        public new SetConfigEntityEvent AppName(string appName) { base.AppName(appName); return this; }
        /// <summary>
        /// An unset flag reads as false, the default passed in.
        /// </summary>
        public bool Deactivate() => Properties.BoolOrDefault(Names.Deactivate, default(bool)).Value;
        public SetConfigEntityEvent Deactivate(bool deactivate) { Properties.Bool(Names.Deactivate, deactivate); return this; }
        public override string EventName => Names.SetConfigEntityEvent;
        public bool Override() => Properties.BoolOrDefault(Names.Override, default(bool)).Value;
        public SetConfigEntityEvent Override(bool @override) { Properties.Bool(Names.Override, @override); return this; }
        public new SetConfigEntityEvent PartitionId(long? partitionId) { base.PartitionId(partitionId); return this; }
        public new ViewEvent ViewEvent() => _viewEvent;
        /// <summary>
        /// Sets the field read by the getter and writes the event's Properties under ViewEvent so
        /// it is saved. A null viewEvent passes null properties.
        /// </summary>
        public new SetConfigEntityEvent ViewEvent(ViewEvent viewEvent) { _viewEvent = viewEvent; Properties.Properties(Names.ViewEvent, viewEvent?.Properties); return this; }
        
        public string ContinueEvent() => Properties.String("ContinueEvent");
        public SetConfigEntityEvent ContinueEvent(string continueEvent) { Properties.String("ContinueEvent", continueEvent); return this; }
        
        /// <summary>
        /// When no ContinueMode is stored, ContinueMode.Default is returned.
        /// </summary>
        public ContinueMode ContinueMode() => Properties.EnumOrDefault<ContinueMode>("ContinueMode", alnevan.galnelio.hub.directive.ContinueMode.Default);
        /// <summary>
        /// Takes a string and hands it to Properties.Enum; the getter reads the stored value back
        /// as a ContinueMode.
        /// </summary>
        public SetConfigEntityEvent ContinueMode(string continueMode) { Properties.Enum("ContinueMode", continueMode); return this; }

        public SetConfigEntityEvent() : base(Names.SetConfigEntityEvent)
        {
        }

        public SetConfigEntityEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            return AppName() ?? "";
        }

        /// <summary>
        /// _viewEvent is rebuilt only when a ViewEvent property set is present; otherwise it keeps
        /// its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var viewEventProperties = Properties.Properties(Names.ViewEvent);

            if (viewEventProperties != null)
                _viewEvent = new ViewEvent(viewEventProperties);
        }
    }
}
