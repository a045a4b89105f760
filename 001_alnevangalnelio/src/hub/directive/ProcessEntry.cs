/*
 * Process directive entry carrying an entity id, a parameters string, a group path and an ordered
 * list of parameter paths. The parameter paths live in a nested collection that is created on the
 * first add, or rebuilt by onPropertiesSet from stored properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.process;

namespace alnevan.galnelio.hub.directive
{
    public class ProcessEntry : EntryOf<ProcessEntry>
    {
        internal static class Names
        {
            public const string Process = "Process";
            public const string EntityId = "EntityId";
            public const string Parameters = "Parameters";
            public const string ParameterPaths = "ParameterPaths";
            /// <summary>
            /// GroupPath is stored under the key "Contract", not "GroupPath", so stored data must
            /// use that key.
            /// </summary>
            public const string GroupPath = "Contract";
        }

        /// <summary>
        /// Returns 0 when no id is stored.
        /// </summary>
        public long EntityId() => Properties.LongOrDefault(Names.EntityId) ?? 0;
        public ProcessEntry EntityId(long id)
        {
            Properties.Long(Names.EntityId, id);
            return this;
        }

        public string Parameters() => Properties.String(Names.Parameters);
        public ProcessEntry Parameters(string parameters)
        {
            Properties.String(Names.Parameters, parameters);
            return this;
        }

        private ProcessParameterPathCollection _parameterPaths;
        public ProcessEntry ParameterPath(ProcessParameterPath parameterPath)
        {
            createParameterPaths();
            _parameterPaths.Add(parameterPath);
            return this;
        }

        private void createParameterPaths()
        {
            if (_parameterPaths is null)
            {
                // nameof(ParameterPaths) yields "ParameterPaths", the same key onPropertiesSet
                // reads back through Names.ParameterPaths.
                _parameterPaths = new ProcessParameterPathCollection(Properties.New(nameof(ParameterPaths)));
            }
        }

        public ProcessEntry RemoveParameterPath(ProcessParameterPath parameterPath)
        {
            _parameterPaths.Remove(parameterPath);
            return this;
        }

        /// <summary>
        /// Never returns null; an entry with no parameter paths gives the shared empty ordered set.
        /// </summary>
        public alnevan.galnelio.collection.IOrdered<ProcessParameterPath> ParameterPaths() => _parameterPaths ?? alnevan.galnelio.collection.OrderedHelper<ProcessParameterPath>.Empty;

        public string GroupPath() => Properties.String(Names.GroupPath);
        public ProcessEntry GroupPath(string groupPath)
        {
            Properties.String(Names.GroupPath, groupPath);
            return this;
        }

        public ProcessEntry() : base(Names.Process) { }
        public ProcessEntry(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var parameterPaths = Properties.Properties(Names.ParameterPaths);
            if (parameterPaths is not null)
            {
                _parameterPaths = new ProcessParameterPathCollection(parameterPaths);
            }
        }
    }
}
