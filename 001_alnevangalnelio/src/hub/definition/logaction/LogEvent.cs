/*
 * Log action named "LogEvent" that holds an event name, a form title label and an optional Prompt.
 * Event and FormTitle are plain entries in the property collection. Prompt is a nested collection
 * cached as a typed object; the Prompt setter sets both, and onPropertiesSet rebuilds the cache.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class LogEvent : LogAction<LogEvent>
    {
        /// <summary>
        /// Typed view of the nested Prompt collection; it stays null until a prompt is set or
        /// loaded.
        /// </summary>
        protected Prompt _prompt;

        public LogEvent() : base("LogEvent")
        {
        }

        public LogEvent(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Event()
        {
            return Properties.String(Names.Event);
        }

        public LogEvent Event(string eventName)
        {
            Properties.String(Names.Event, eventName);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string FormTitle()
        {
            return Properties.String(Names.FormTitle);
        }

        public LogEvent FormTitle(string formTitle)
        {
            Properties.String(Names.FormTitle, formTitle);
            return this;
        }

        [Bindable(true)]
        public Prompt Prompt()
        {
            return _prompt;
        }

        /// <summary>
        /// A null prompt clears the cache and also passes null for the nested collection.
        /// </summary>
        public LogEvent Prompt(Prompt prompt)
        {
            _prompt = prompt;
            Properties.Properties(Names.Prompt, prompt?.Properties);
            return this;
        }

        /// <summary>
        /// Runs the base rebuild first, so conditions, criteria and permission are restored before
        /// the prompt.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection prompt = Properties.Properties(Names.Prompt);
            if (prompt != null)
            {
                _prompt = new Prompt(prompt);
            }
        }

        private static class Names
        {
            public const string Event = "Event";
            public const string FormTitle = "FormTitle";
            public const string Prompt = "Prompt";
        }
    }
}
