/*
 * Describes raising an event: its name, the direction it travels, whether propagation is disabled,
 * whether an assertion propagates to the original, a hub definition name and an event context
 * entity string, all kept in the property collection. An optional PartsReference is held both as a
 * cached object and under the PartReference key, and onPropertiesSet rebuilds the cache from that
 * key after loading. Getters for unset enum and flag values fall back to fixed defaults.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class EventDirective : Directive, IAppPartReference, IPropertied
    {
        static class Names
        {
            public const string Event = "Event";
            public const string Name = "Name";
            public const string Direction = "Direction";
            public const string DisablePropagation = "DisablePropagation";
            public const string PropagateAssertionToOriginal = "PropagateAssertionToOriginal";
            public const string HubDef = "HubDef";
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        
        public EventDirective Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Defaults to Up when no direction is stored. The enum is fully qualified because inside
        /// this class the name Direction means this method.
        /// </summary>
        [Bindable(true)]
        public Direction Direction()
        {
            return Properties.EnumOrDefault<Direction>(Names.Direction, alnevan.galnelio.hub.definition.directive.Direction.Up);
        }

        public EventDirective Direction(Direction direction)
        {
            Properties.Enum<Direction>(Names.Direction, direction);
            return this;
        }

        /// <summary>
        /// BoolOrDefault is given false as the fallback, so an unset flag reads as false.
        /// </summary>
        [Bindable(true)]
        public bool DisablePropagation()
        {
            return Properties.BoolOrDefault(Names.DisablePropagation, false).Value;
        }

        public EventDirective DisablePropagation(bool disable)
        {
            Properties.Bool(Names.DisablePropagation, disable);
            return this;
        }

        /// <summary>
        /// Uses the same fallback, so an unset value reads as false.
        /// </summary>
        [Bindable(true)]
        public bool PropagateAssertionToOriginal()
        {
            return Properties.BoolOrDefault(Names.PropagateAssertionToOriginal, false).Value;
        }

        public EventDirective PropagateAssertionToOriginal(bool disable)
        {
            Properties.Bool(Names.PropagateAssertionToOriginal, disable);
            return this;
        }

        public PartsReference PartReference()
        {
            return _partReference;
        }

        /// <summary>
        /// Stores the reference's properties under PartReference and caches the instance; with
        /// null, null is passed as the value and the cache is cleared.
        /// </summary>
        public EventDirective PartReference(PartsReference partReference)
        {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;

            return this;
        }

        /// <summary>
        /// Runs the base hook first, then recreates the cached reference only when a PartReference
        /// child is stored.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var parts = Properties.Properties("PartReference");
            
            if (parts != null)
                _partReference = new PartsReference(parts);
        }

        PartsReference _partReference;

        [Bindable(true)]
        public string HubDef()
        {
            return Properties.String(Names.HubDef);
        }

        public EventDirective HubDef(string hubDef)
        {
            Properties.String(Names.HubDef, hubDef);
            return this;
        }

        public EventDirective() : base(Names.Event) { }
        public EventDirective(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Excluded from binding, unlike the other getters, though it can still be read and set in
        /// code.
        /// </summary>
        [Bindable(false)]
        public string EventContextEntity()
        {
            return Properties.String("EventContextEntity");
        }

        public EventDirective EventContextEntity(string eventContextEntity)
        {
            Properties.String("EventContextEntity", eventContextEntity);
            return this;
        }
    }
}
