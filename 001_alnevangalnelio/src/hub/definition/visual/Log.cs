/*
 * Defines a log visual that stores a list of app names and a path for the partition id in its
 * property collection, with fluent setters that return this.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Log : Visual<Log>
    {
        public override string Type => Names.Log;

        #region Properties

        [Bindable(false)]
        public IEnumerable<string> Apps()
        {
            // Reads the stored Apps strings, passing the same second argument as the setter uses.
            return Properties.Strings(Names.Apps, false);
        }

        public Log Apps(IEnumerable<string> apps)
        {
            Properties.Strings(Names.Apps, apps, false);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string PartitionIdPath()
        {
            return Properties.String(Names.PartitionIdPath);
        }

        public Log PartitionIdPath(string partitionIdPath)
        {
            // Stores only the path text; it is not resolved here.
            Properties.String(Names.PartitionIdPath, partitionIdPath);
            return this;
        }
        #endregion Properties

        public Log() : base(Names.Log)
        {
        }

        public Log(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Log = nameof(Log);
            public const string Apps = nameof(Apps);
            public const string PartitionIdPath = nameof(PartitionIdPath);
        }
    }
}
