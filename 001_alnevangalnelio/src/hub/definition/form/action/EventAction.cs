/*
 * An action with a name and a source. The source is cached in a field, written to properties by
 * its setter, and rebuilt from the From entry in onPropertiesSet.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.action
{
    [System.ComponentModel.Bindable(true)]
    public class EventAction : Action
    {
        private Sourcing _from;

        /// <summary>
        /// Uses the same Name key as the base Action, so these methods and the base Name methods
        /// read and write one value; this setter returns EventAction for chaining.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public EventAction Name(string value)
        {
            Properties.String(Names.Name, value);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public Sourcing From()
        {
            return _from;
        }

        public EventAction From(Sourcing value)
        {
            Properties.Properties(Names.From, value?.Properties);
            _from = value;
            return this;
        }

        public EventAction()
            : base(Names.Event)
        {
        }

        public EventAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The field is replaced only when a From entry exists.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new Sourcing(from);
            }
        }

        internal static class Names
        {
            public const string Event = "Event";
            public const string Name = "Name";
            public const string From = "From";
        }
    }
}
