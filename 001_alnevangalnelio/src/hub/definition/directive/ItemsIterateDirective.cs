/*
 * Models an items-iterate directive: string settings (Path, VariableScope, Entities, ContextPath,
 * ListVariable), boolean flags, an optional Grouping, three single-condition slots and an ordered
 * list of nested directives. Scalar values are read and written directly in the base Properties
 * store. Each complex part is cached in a field wrapping a nested property collection. That field
 * is filled either lazily by its setter or from stored properties in onPropertiesSet.
 * IBuild.Prepare makes sure the nested directive collection exists, and Directives() never returns
 * null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ItemsIterateDirective : Directive, IBuild, IDirectiveContainer, IGroupingContainer
    {
        /// <summary>
        /// Reads with false as the default but keeps the nullable return type. The key is a literal
        /// rather than a Names constant, so both overloads must spell it identically.
        /// </summary>
        [Bindable(true)]
        public bool? DisablePersistence()
        {
            return (Properties.BoolOrDefault("DisablePersistence", false));
        }

        public ItemsIterateDirective DisablePersistence(bool? disablePersistence)
        {
            Properties.Bool("DisablePersistence", disablePersistence);
            return (this);
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return (Properties.String(Names.Path));
        }

        public ItemsIterateDirective Path(string path)
        {
            Properties.String(Names.Path, path);
            return (this);
        }

        [Bindable(true)]
        public string VariableScope()
        {
            return (Properties.String(Names.VariableScope));
        }

        public ItemsIterateDirective VariableScope(string variableScope)
        {
            Properties.String(Names.VariableScope, variableScope);
            return (this);
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string Entities()
        {
            return (Properties.String(Names.Entities));
        }

        public ItemsIterateDirective Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return (this);
        }

        [Bindable(true)]
        public Grouping Grouping()
        {
            return (_grouping);
        }

        /// <summary>
        /// Writes the grouping's own property collection under the Grouping key and caches the
        /// object, so later reads return the same instance. Passing null stores null for the key
        /// and clears the cache.
        /// </summary>
        public ItemsIterateDirective Grouping(Grouping grouping)
        {
            Properties.Properties(Names.Grouping, grouping?.Properties);
            _grouping = grouping;
            return (this);
        }

        public ItemsIterateDirective ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return (this);
        }

        [Bindable(true)]
        public Condition ItemsCondition()
        {
            if (_itemsConditions == null)
                return null;

            return _itemsConditions.FirstOrDefault();
        }
        
        /// <summary>
        /// Unlike the Where setter in the event directive, this creates the ItemsCondition
        /// sub-collection even when condition is null. A null argument on a fresh directive
        /// therefore leaves an empty collection, and ItemsCondition() returns null. Otherwise the
        /// collection is cleared first, so only one condition is ever held.
        /// </summary>
        public void setItemsCondition(Condition condition)
        {
            if (_itemsConditions == null)
                _itemsConditions = new ConditionCollection(Properties.New(Names.ItemsCondition));
            else
                _itemsConditions.Clear();

            if (condition != null)
                _itemsConditions.Add(condition);
        }

        public ItemsIterateDirective PreExitCondition(Condition condition)
        {
            setPreExitCondition(condition);
            return (this);
        }

        [Bindable(true)]
        public Condition PreExitCondition()
        {
            if (_preExitConditions == null)
                return null;

            return _preExitConditions.FirstOrDefault();
        }

        /// <summary>
        /// Same single-slot pattern as setItemsCondition, stored under the literal key
        /// PreExitCondition, which onPropertiesSet must match to restore it.
        /// </summary>
        public void setPreExitCondition(Condition condition)
        {
            if (_preExitConditions == null)
                _preExitConditions = new ConditionCollection(Properties.New("PreExitCondition"));
            else
                _preExitConditions.Clear();

            if (condition != null)
                _preExitConditions.Add(condition);
        }

        public ItemsIterateDirective PostExitCondition(Condition condition)
        {
            setPostExitCondition(condition);
            return (this);
        }

        [Bindable(true)]
        public Condition PostExitCondition()
        {
            if (_postExitConditions == null)
                return null;

            return _postExitConditions.FirstOrDefault();
        }

        /// <summary>
        /// Mirrors setPreExitCondition under the PostExitCondition key; clearing before adding
        /// keeps PostExitCondition() returning the latest value.
        /// </summary>
        public void setPostExitCondition(Condition condition)
        {
            if (_postExitConditions == null)
                _postExitConditions = new ConditionCollection(Properties.New("PostExitCondition"));
            else
                _postExitConditions.Clear();

            if (condition != null)
                _postExitConditions.Add(condition);
        }

        /// <summary>
        /// Returns the shared empty ordered set instead of null when no directive has been added,
        /// so callers can enumerate without a null check.
        /// </summary>
        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            IOrdered<Directive> directives = _directives;
            if (directives == null)
                return OrderedHelper<Directive>.Empty;

            return directives;
        }

        /// <summary>
        /// Creates the collection on first use, so the first call also adds the Directives key to
        /// Properties; later calls append in call order.
        /// </summary>
        public ItemsIterateDirective Directive(Directive directive)
        {
            createDirectives();

            _directives.Add(directive);

            return (this);
        }
        
        [Bindable(false)]
        public string ContextPath()
        {
            return (Properties.String(Names.ContextPath));
        }

        public ItemsIterateDirective ContextPath(string path)
        {
            Properties.String(Names.ContextPath, path);
            return (this);
        }

        /// <summary>
        /// Reads with false as default and unwraps the nullable with .Value, so the result is a
        /// plain bool.
        /// </summary>
        [Bindable(false)]
        public bool UseParentContextForContextPath()
        {
            return (Properties.BoolOrDefault(Names.UseParentContextForContextPath, false).Value);
        }

        public ItemsIterateDirective UseParentContextForContextPath(bool useParent)
        {
            Properties.Bool(Names.UseParentContextForContextPath, useParent);
            return (this);
        }

        [Bindable(false)]
        public bool UseContextPath()
        {
            return (Properties.BoolOrDefault("UseContextPath", false).Value);
        }

        public ItemsIterateDirective UseContextPath(bool useContextPath)
        {
            Properties.Bool("UseContextPath", useContextPath);
            return (this);
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string ListVariable()
        {
            return (Properties.String(Names.ListVariable));
        }

        public ItemsIterateDirective ListVariable(string listVariable)
        {
            Properties.String(Names.ListVariable, listVariable);
            return (this);
        }

        /// <summary>
        /// The collection is tied to this directive via Container(this). The same call is repeated
        /// in onPropertiesSet so restored and newly built collections behave alike.
        /// </summary>
        private void createDirectives()
        {
            if (_directives == null)
                _directives = new DirectiveCollection(Properties.New(Names.Directives)).Container(this);
        }

        private ConditionCollection _itemsConditions = null;

        private DirectiveCollection _directives;

        private Grouping _grouping;

        private ConditionCollection _preExitConditions;

        private ConditionCollection _postExitConditions;

        public ItemsIterateDirective() 
            : base(Names.ItemsIterate)
        {
        }

        public ItemsIterateDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds each cached part from its stored sub-collection, in the same key order as the
        /// setters. A key that is missing leaves its field as it was, so getters still fall back to
        /// null or the empty set.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection conditions = Properties.Properties(Names.ItemsCondition);
            if (conditions != null)
                _itemsConditions = new ConditionCollection(conditions);

            PropertyCollection directives = Properties.Properties(Names.Directives);
            if (directives != null)
                _directives = new DirectiveCollection(directives).Container(this);

            PropertyCollection grouping = Properties.Properties(Names.Grouping);
            if (grouping != null)
                _grouping = new Grouping(grouping);

            PropertyCollection preExitConditions = Properties.Properties("PreExitCondition");
            if (preExitConditions != null)
                _preExitConditions = new ConditionCollection(preExitConditions);

            PropertyCollection postExitConditions = Properties.Properties("PostExitCondition");
            if (postExitConditions != null)
                _postExitConditions = new ConditionCollection(postExitConditions);
        }

        /// <summary>
        /// Explicit interface member: only reachable through an IBuild reference. It guarantees a
        /// Directives collection exists even when no directive was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }

        private static class Names
        {
            public const string ItemsIterate = "ItemsIterate";
            public const string Entities = "Entities";
            public const string Path = "Path";
            public const string ItemsCondition = "ItemsCondition";
            public const string Directives = "Directives";
            public const string ContextPath = "ContextPath";
            public const string VariableScope = "VariableScope";
            public const string Grouping = "Grouping";
            public const string Source = "Source";
            public const string UseParentContextForContextPath = "UseParentContextForContextPath";
            public const string ListVariable = "ListVariable";
        }
    }
}
