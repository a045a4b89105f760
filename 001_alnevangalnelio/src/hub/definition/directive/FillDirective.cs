/*
 * Describes filling data through a list of explicits. These are data explicits built from paths,
 * function explicits built from a name and a path, or any Explicit given directly. The list is an
 * ExplicitCollection over the child stored under the Explicits key; the first add or Prepare
 * creates it lazily, and onPropertiesSet rebuilds it from stored properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;
    [Bindable(true)]
    public class FillDirective : Directive, IBuild
    {
        private ExplicitCollection _explicits;

        [Bindable(true)]
        public IOrdered<Explicit> Explicits()
        {
            return _explicits ?? OrderedHelper<Explicit>.Empty;
        }

        /// <summary>
        /// Empties an existing list; when nothing was ever added it does nothing.
        /// </summary>
        public FillDirective ClearExplicits()
        {
            _explicits?.Clear();
            return this;
        }

        /// <summary>
        /// The cast to IEnumerable selects the other overload; passing the array as is would bind
        /// back to this params overload and recurse.
        /// </summary>
        public FillDirective DataExplicits(params string[] paths)
        {
            return DataExplicits((IEnumerable<string>)paths);
        }

        /// <summary>
        /// Skips null and empty paths, so DataExplicits("A", "", null, "B") adds two entries, for A
        /// and B.
        /// </summary>
        public FillDirective DataExplicits(IEnumerable<string> paths)
        {
            foreach (var path in paths)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    var explicitEntry = new DataExplicit(path);
                    addExplicit(explicitEntry);
                }
            }

            return this;
        }

        public FillDirective FunctionExplicit(string name, string path)
        {
            var functionExplicit = new FunctionExplicit(name, path);
            addExplicit(functionExplicit);
            return this;
        }

        public FillDirective Explicit(Explicit @explicit)
        {
            addExplicit(@explicit);
            return this;
        }

        public FillDirective() : base(Names.Fill) { }

        public FillDirective(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var explicits = Properties.Properties(Names.Explicits);

            if (explicits != null)
                _explicits = new ExplicitCollection(explicits);
        }

        /// <summary>
        /// Every add goes through here so that the collection exists before the first Add.
        /// </summary>
        void addExplicit(Explicit @explicit)
        {
            createExplicits();
            _explicits.Add(@explicit);
        }

        /// <summary>
        /// Protected so derived directives can force the list to exist; an existing list is kept.
        /// </summary>
        protected void createExplicits()
        {
            if (_explicits == null)
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
        }

        void IBuild.Prepare()
        {
            createExplicits();
        }

        public static class Names
        {
            public const string Fill = "Fill";
            public const string Explicits = "Explicits";
        }
    }
}
