/*
 * Models a log directive holding an ordered list of LogOperation entries in an Operations
 * sub-collection of the base Properties store. The list is created lazily by Operation(), restored
 * by onPropertiesSet or ensured by IBuild.Prepare. Operations() returns an empty set until then.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive.log;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    public class LogDirective : Directive<LogDirective>, IBuild
    {
        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<LogOperation> Operations()
        {
            IOrdered<LogOperation> operations = _operations;
            return operations ?? OrderedHelper<LogOperation>.Empty;
        }

        /// <summary>
        /// Appends in call order and returns the directive, so operations can be chained.
        /// </summary>
        public LogDirective Operation(LogOperation value)
        {
            createOperations();
            _operations.Add(value);
            return (this);
        }

        private LogOperationCollection _operations;

        public LogDirective()
            : base(Names.Log)
        {
        }

        public LogDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Wraps a stored Operations sub-collection so a directive built from properties exposes
        /// its saved operations; if absent, the field stays as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection operationsCollection = Properties.Properties("Operations");
            if (operationsCollection != null)
                _operations = new LogOperationCollection(operationsCollection);
        }

        private void createOperations()
        {
            if (_operations == null)
                _operations = new LogOperationCollection(Properties.New("Operations"));
        }

        /// <summary>
        /// Called only through IBuild; ensures the Operations key exists even with no operations
        /// added.
        /// </summary>
        void IBuild.Prepare()
        {
            createOperations();
        }

        public static class Names
        {
            public const string Log = "Log";
        }
    }
}
