/*
 * Describes a distribute step as a fluent, bindable wrapper over a property collection. The target
 * step, distribution path and variable scope are plain strings read and written under the keys in
 * Names. Nested directives live in a DirectiveCollection built over the child stored under the
 * Directives key. That collection is created lazily, on the first added directive or when the
 * builder calls Prepare, and onPropertiesSet rebuilds it from stored properties, so an instance
 * loaded from a property tree and one built in code read the same way. Every setter returns the
 * instance for chaining.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DistributeDirective : Directive, IBuild
    {
        /// <summary>
        /// The new modifier marks this class as hiding any Names inherited from Directive, so Names
        /// here resolves to these keys.
        /// </summary>
        new public static class Names
        {
            public const string Distribute = "Distribute";
            public const string ToStep = "ToStep";
            public const string DistributionPath = "DistributionPath";
            public const string Directives = "Directives";
            public const string VariableScope = "VariableScope";
        }

        protected DirectiveCollection _directives;

        [Bindable(true)]
        public string ToStep()
        {
            return Properties.String(Names.ToStep);
        }

        public DistributeDirective ToStep(string toStep)
        {
            Properties.String(Names.ToStep, toStep);
            return this;
        }

        [Bindable(true)]
        public string DistributionPath()
        {
            return Properties.String(Names.DistributionPath);
        }

        public DistributeDirective DistributionPath(string path)
        {
            Properties.String(Names.DistributionPath, path);
            return this;
        }

        /// <summary>
        /// Ensures the backing collection exists before adding, so the first call creates the
        /// Directives child and later calls append to it.
        /// </summary>
        public DistributeDirective Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);

            return this;
        }

        /// <summary>
        /// Creates the collection only once; a second call keeps the existing one and its
        /// directives.
        /// </summary>
        private void createDirectives()
        {
            if (_directives == null)
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
        }

        /// <summary>
        /// Does nothing when no directive was ever added, because the collection is still null.
        /// </summary>
        public DistributeDirective RemoveDirective(Directive directive)
        {
            _directives?.Remove(directive);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Directive> Directives()
        {
            // return the directives that may, or may not, have been set
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        [Bindable(true)]
        public string VariableScope()
        {
            return Properties.String(Names.VariableScope);
        }

        public DistributeDirective VariableScope(string variableScope)
        {
            Properties.String(Names.VariableScope, variableScope);
            return this;
        }

        public DistributeDirective()
            : base(Names.Distribute)
        {
        }
        public DistributeDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Runs the base hook first, then rebuilds the wrapper from a stored Directives child. If
        /// the key is absent the field is left as it was, and Directives() falls back to the shared
        /// empty list while it is null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var directives = Properties.Properties(Names.Directives);

            if (directives != null)
            {
                _directives = new DirectiveCollection(directives);
            }
        }

        /// <summary>
        /// Explicit IBuild hook that forces the collection to exist before building, even when no
        /// directive was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
