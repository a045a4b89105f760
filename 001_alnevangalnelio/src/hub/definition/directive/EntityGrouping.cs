/*
 * Describes grouping entities by a path, with directives to run before and after the grouped work,
 * plus a variable scope and the names of the variables for the grouped entities and the grouping
 * entity. Strings are kept directly in the property collection. The pre and post lists are
 * DirectiveCollection wrappers over children under the PreDirectives and PostDirectives keys. Each
 * list is created lazily on its first add and rebuilt from stored children in onPropertiesSet.
 * Because the class does not implement IBuild, a list nobody added to stays null and its getter
 * returns the shared empty ordered list.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    public class EntityGrouping : Propertied
    {
        static class Names
        {
            public const string EntityGrouping = "EntityGrouping";
            public const string Path = "Path";
            public const string PreDirectives = "PreDirectives";
            public const string PostDirectives = "PostDirectives";
            public const string GroupedEntitiesVariableName = "GroupedEntitiesVariableName";
            public const string GroupingEntityVariableName = "GroupingEntityVariableName";
            public const string VariableScope = "VariableScope";
        }

        /// <summary>
        /// Null until the first PreDirective call, or until loaded properties contain a
        /// PreDirectives child.
        /// </summary>
        DirectiveCollection _preDirectives;
        DirectiveCollection _postDirectives;

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public EntityGrouping Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Falls back to OrderedHelper's empty list so callers can enumerate without a null check.
        /// </summary>
        public IOrdered<Directive> PreDirectives()
        {
            return _preDirectives ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Creates the collection if needed, then appends, so repeated calls keep adding to the
        /// same list.
        /// </summary>
        public EntityGrouping PreDirective(Directive preDirective)
        {
            createPreDirectives();
            _preDirectives.Add(preDirective);
            return this;
        }

        public string GroupedEntitiesVariableName()
        {
            return Properties.String(Names.GroupedEntitiesVariableName);
        }

        public EntityGrouping GroupedEntitiesVariableName(string groupedEntitiesVariableName)
        {
            Properties.String(Names.GroupedEntitiesVariableName, groupedEntitiesVariableName);
            return this;
        }

        public string GroupingEntityVariableName()
        {
            return Properties.String( Names.GroupingEntityVariableName );
        }

        public EntityGrouping GroupingEntityVariableName(string groupingEntityVariableName)
        {
            Properties.String(Names.GroupingEntityVariableName, groupingEntityVariableName);
            return this;
        }

        public string VariableScope()
        {
            return Properties.String(Names.VariableScope);
        }

        public EntityGrouping VariableScope(string variableScope)
        {
            Properties.String(Names.VariableScope, variableScope);
            return this;
        }

        public IOrdered<Directive> PostDirectives()
        {
            return _postDirectives ?? OrderedHelper<Directive>.Empty;
        }

        public EntityGrouping PostDirective(Directive postDirective)
        {
            createPostDirectives();
            _postDirectives.Add(postDirective);
            return this;
        }

        public EntityGrouping() : base("EntityGrouping") { }
        public EntityGrouping(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Each list is rebuilt only when its key is present; a missing key leaves the field as it
        /// was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var preDirectives = Properties.Properties(Names.PreDirectives);

            if (preDirectives != null)
                _preDirectives = new DirectiveCollection(preDirectives);

            var postDirectives = Properties.Properties(Names.PostDirectives);

            if (postDirectives != null)
                _postDirectives = new DirectiveCollection(postDirectives);
        }

        /// <summary>
        /// The null check means an existing list and its directives are never replaced.
        /// </summary>
        void createPreDirectives()
        {
            if (_preDirectives == null)
                _preDirectives = new DirectiveCollection(
                    Properties.New(Names.PreDirectives));
        }

        /// <summary>
        /// Uses the same guard as the pre list, under the PostDirectives key.
        /// </summary>
        void createPostDirectives()
        {
            if (_postDirectives == null)
                _postDirectives = new DirectiveCollection(
                    Properties.New(Names.PostDirectives));
        }
    }
}
