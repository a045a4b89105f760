/*
 * Groups an ordered list of variables and an ordered list of nested directives, each stored as a
 * child property collection of this directive. The lists are created lazily when the first item is
 * added, or all at once by IBuild.Prepare, and are rebuilt from stored properties in
 * onPropertiesSet. Getters return an empty list while the field is null.
 */
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ContextDirective : Directive, IBuild
    {
        private static class Names
        {
            public const string Context = "Context";
            public const string Variables = "Variables";
            public const string Directives = "Directives";
        }

        private VariableCollection _variables;
        private DirectiveCollection _directives;

        /// <summary>
        /// Passes Names.Context to the base constructor.
        /// </summary>
        public ContextDirective()
            : base(Names.Context)
        {
        }

        public ContextDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public IOrdered<Variable> Variables()
        {
            return _variables ?? OrderedHelper<Variable>.Empty;
        }

        /// <summary>
        /// Appends to the end of the variables list, creating the Variables child collection on
        /// first use, and returns this for chaining.
        /// </summary>
        public ContextDirective Variable(Variable variable)
        {
            createVariables();
            _variables.Add(variable);
            return this;
        }

        private void createVariables()
        {
            if (_variables == null)
            {
                _variables = new VariableCollection(Properties.New(Names.Variables));
            }
        }

        [Bindable(true)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Nested directives are kept in a DirectiveCollection under the Directives key, and the
        /// parameter is the base type, so a context can hold any directive, including another
        /// ContextDirective.
        /// </summary>
        public ContextDirective Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var variables = Properties.Properties(Names.Variables);

            if (variables != null)
            {
                _variables = new VariableCollection(variables);
            }

            var directives = Properties.Properties(Names.Directives);

            // A missing Directives entry leaves _directives unchanged, which on a freshly loaded
            // directive means null.
            if (directives != null)
            {
                _directives = new DirectiveCollection(directives);
            }
        }

        void IBuild.Prepare()
        {
            createVariables();
            createDirectives();
        }
    }
}
