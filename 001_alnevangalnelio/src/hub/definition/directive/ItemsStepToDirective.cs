/*
 * Models an items-step-to directive with a Path, a target Step, a VariableScope, persistence and
 * task-check flags, one ItemsCondition and nested directives. Scalars sit directly in the base
 * Properties store. The condition and directive list are cached wrappers over nested property
 * collections, created lazily by setters or restored in onPropertiesSet. IBuild.Prepare makes sure
 * the directive list exists before building.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ItemsStepToDirective
        : Directive, IBuild, IDirectiveContainer
    {
        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return (Properties.String(Names.Path));
        }

        public ItemsStepToDirective Path(string path)
        {
            Properties.String(Names.Path, path);
            return (this);
        }

        [Bindable(true)]
        [StepEditor]
        public string Step()
        {
            return (Properties.String(Names.Step));
        }

        public ItemsStepToDirective Step(string step)
        {
            Properties.String(Names.Step, step);
            return (this);
        }

        public ItemsStepToDirective ItemsCondition(Condition condition)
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
        /// Creates the ItemsCondition sub-collection even for a null argument, then clears and
        /// adds, so at most one condition is held and ItemsCondition() returns it or null.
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
        
        /// <summary>
        /// Returns a nullable bool read with false as default, while the setter below accepts only
        /// a non-null bool.
        /// </summary>
        [Bindable(true)]
        public bool? DeferPersistence()
        {
            return Properties.BoolOrDefault(Names.DeferPersistence, false);
        }

        public ItemsStepToDirective DeferPersistence(bool deferPersistence)
        {
            Properties.Bool(Names.DeferPersistence, deferPersistence);
            return this;
        }

        [Bindable(true)]
        public bool? DisableCheckTasks()
        {
            return Properties.BoolOrDefault(Names.DisableCheckTasks, false);
        }

        /// <summary>
        /// Accepts a nullable value and passes it straight to Properties.Bool, unlike
        /// DeferPersistence, which takes a plain bool.
        /// </summary>
        public ItemsStepToDirective DisableCheckTasks(bool? disableCheckTasks)
        {
            Properties.Bool(Names.DisableCheckTasks, disableCheckTasks);
            return this;
        }

        /// <summary>
        /// Falls back to the shared empty ordered set so callers never receive null.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Directive> Directives()
        {
            IOrdered<Directive> directives = _directives;
            return directives ?? OrderedHelper<Directive>.Empty;
        }

        public ItemsStepToDirective Directive(Directive directive)
        {
            createDirectives();

            _directives.Add(directive);

            return (this);
        }

        /// <summary>
        /// Unlike the iterate and lock directives, the collection here is created without
        /// Container(this); onPropertiesSet follows the same form.
        /// </summary>
        private void createDirectives()
        {
            if (_directives == null)
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
        }

        /// <summary>
        /// Plain string read of the VariableScope key; the getter carries no Bindable attribute,
        /// unlike most getters here.
        /// </summary>
        public string VariableScope()
        {
            return (Properties.String(Names.VariableScope));
        }

        public ItemsStepToDirective VariableScope(string variableScope)
        {
            Properties.String(Names.VariableScope, variableScope);
            return (this);
        }

        /// <summary>
        /// Unwraps the nullable read with .Value, using false as the default, so the result is a
        /// plain bool.
        /// </summary>
        [Bindable(true)]
        public bool DisableOnEnterDirectives()
        {
            return (Properties.BoolOrDefault(Names.DisableOnEnterDirectives, false).Value);
        }

        public ItemsStepToDirective DisableOnEnterDirectives(bool disable)
        {
            Properties.Bool(Names.DisableOnEnterDirectives, disable);
            return (this);
        }

        private ConditionCollection _itemsConditions = null;

        private DirectiveCollection _directives;

        public ItemsStepToDirective()
            : base(Names.ItemsStepTo)
        {
        }

        public ItemsStepToDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // The condition and the nested directives are restored from Properties here.
            PropertyCollection conditions = Properties.Properties(Names.ItemsCondition);
            if (conditions != null)
                _itemsConditions = new ConditionCollection(conditions);

            PropertyCollection directives = Properties.Properties(Names.Directives);
            if (directives != null)
                _directives = new DirectiveCollection(directives);
        }

        /// <summary>
        /// Explicit interface member reachable only through IBuild; it creates the Directives
        /// sub-collection if nothing was added yet.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }

        private static class Names
        {
            public const string ItemsStepTo = "ItemsStepTo";
            public const string Path = "Path";
            public const string ItemsCondition = "ItemsCondition";
            public const string Step = "Step";
            public const string DeferPersistence = "DeferPersistence";
            public const string DisableCheckTasks = "DisableCheckTasks";
            public const string Directives = "Directives";
            public const string VariableScope = "VariableScope";
            public const string DisableOnEnterDirectives = "DisableOnEnterDirectives";
        }
    }
}
