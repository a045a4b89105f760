/*
 * Ordered collection of log actions whose entries are rebuilt through LogActionFactory.Create. It
 * also holds a DeleteEnabled flag and an optional ItemsProcess stored as a nested Process
 * collection. The process is cached as a typed object, set together with the collection, and
 * rebuilt in onPropertiesSet.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class LogActionCollection : PropertiedCollection<LogAction>
    {
        private ItemsProcess _process;

        [Bindable(true)]
        public bool DeleteEnabled()
        {
            // False is passed as the default, so deletion stays off until the flag is stored as
            // true.
            return Properties.BoolOrDefault(Names.DeleteEnabled, false).Value;
        }

        public LogActionCollection DeleteEnabled(bool deleteEnabled)
        {
            Properties.Bool(Names.DeleteEnabled, deleteEnabled);
            return this;
        }

        [Bindable(true)]
        public ItemsProcess Process()
        {
            return _process;
        }

        public LogActionCollection Process(ItemsProcess process)
        {
            _process = process;
            Properties.Properties(Names.Process, process?.Properties);
            return this;
        }


        protected static class Names
        {
            public const string DeleteEnabled = "DeleteEnabled";
            public const string Process = "Process";
        }

        public LogActionCollection(string collectionName) : base(collectionName, LogActionFactory.Create)
        {
        }

        /// <summary>
        /// Wraps existing properties. Each nested entry goes through LogActionFactory.Create, which
        /// returns null for names it does not know.
        /// </summary>
        public LogActionCollection(PropertyCollection properties) : base(properties, LogActionFactory.Create)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection process = Properties.Properties(Names.Process);
            if (process != null)
            {
                _process = new ItemsProcess(process);
            }
        }
    }
}
