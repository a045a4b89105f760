/*
 * Keeps a data exchange directive's exchange name, source and target paths and empty-source flag,
 * each as a single entry in the directive's properties. Each getter reads its entry, and each
 * setter writes it and returns this for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DataExchangeDirective : Directive
    {
        /// <summary>
        /// Internal rather than private, so other code in the assembly can use these keys.
        /// DataExchange must equal its case in Directive.Create.
        /// </summary>
        internal static class Names
        {
            public const string DataExchange = "DataExchange";
            public const string DataExchangeName = "DataExchangeName";
            public const string EmptySource = "EmptySource";
            public const string Source = "Source";
            public const string Target = "Target";
        }

        public DataExchangeDirective()
            : base(Names.DataExchange)
        {
        }

        public DataExchangeDirective(property.PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true), DataExchangeEditor]
        public string DataExchangeName()
        {
            return Properties.String(Names.DataExchangeName);
        }

        public DataExchangeDirective DataExchangeName(string dataExchangeName)
        {
            Properties.String(Names.DataExchangeName, dataExchangeName);
            return this;
        }

        [Bindable(true)]
        public bool EmptySource()
        {
            // Passes false as the default and unwraps the nullable result with .Value, so callers
            // get a plain bool rather than a bool?.
            return Properties.BoolOrDefault(Names.EmptySource, false).Value;
        }

        public DataExchangeDirective EmptySource(bool emptySource)
        {
            Properties.Bool(Names.EmptySource, emptySource);
            return this;
        }

        [Bindable(true), PathEditor]
        public string Source()
        {
            return Properties.String(Names.Source);
        }

        public DataExchangeDirective Source(string source)
        {
            Properties.String(Names.Source, source);
            return this;
        }

        [Bindable(true), PathEditor]
        public string Target()
        {
            return Properties.String(Names.Target);
        }

        public DataExchangeDirective Target(string target)
        {
            Properties.String(Names.Target, target);
            return this;
        }
    }
}
