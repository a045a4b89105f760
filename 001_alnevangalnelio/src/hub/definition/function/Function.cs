/*
 * Function definition, named "Function" by default, that holds a name, a variable scope, an
 * ordered list of directives and one optional condition. The directives and the condition live in
 * the child nodes "Directives" and "Condition". Their wrapper collections are cached in fields,
 * created lazily by the setters or by IBuild.Prepare, and rebuilt in onPropertiesSet from stored
 * nodes. The directive collection is registered with this function as its container both when it
 * is created and when it is rebuilt.
 */
using System;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;


namespace alnevan.galnelio.hub.definition.function
{
    [Bindable(true)]
    public class Function : Propertied, IBuild, IDirectiveContainer
    {
        public static class Names
        {
            public const string Function = "Function";
            public const string Name = "Name";
            public const string Directives = "Directives";
            public const string Condition = "Condition";
            public const string VariableScope = "VariableScope";
        }
        
        /// <summary>
        /// Protected, so derived classes can read it directly; it is null until it is created or
        /// loaded.
        /// </summary>
        protected DirectiveCollection _directives;
        private ConditionCollection _conditions;

        public Function() : base("Function")
        {
        }

        /// <summary>
        /// Uses the given string as the node name in place of "Function"; the Name property is
        /// separate and is set through Name.
        /// </summary>
        public Function(string name) : base(name)
        {

        }

        public Function(PropertyCollection properties) :
            base(properties)
        {

        }

        [Bindable(true)]
        public string Name()
        {
            return this.Properties.String("Name");
        }

        public Function Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string VariableScope()
        {
            return this.Properties.String("VariableScope");
        }

        public Function VariableScope(string variableScope)
        {
            this.Properties.String("VariableScope", variableScope);
            return this;
        }

        public Function Directive(Directive directive)
        {
            createDirectives();

            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if(_directives == null)
                _directives = new DirectiveCollection(Properties.New("Directives")).Container(this);
        }

        public Function RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Only the first element counts, because the setter keeps at most one condition. This
        /// returns that condition, or null when the collection was never created or is empty.
        /// </summary>
        [Bindable(true)]
        public Condition Condition()
        {
            if (_conditions == null)
                return null;
            else
                return _conditions.FirstOrDefault();
        }
        public Function Condition(Condition condition)
        {
            // Clears any previous condition first, so passing null leaves an existing collection
            // empty instead of removing its node.
            _conditions?.Clear();
            if (condition != null)
            {
                if (_conditions == null)
                    _conditions = new ConditionCollection(Properties.New(Names.Condition));
                _conditions.Add(condition);
            }
            return this;
        }
        
        private void createCondition()
        {
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var directivesProperty = this.Properties.Properties("Directives");
            if(directivesProperty != null)
                _directives = new DirectiveCollection(directivesProperty).Container(this);

            // Reads the node under the literal "Condition", which matches Names.Condition used
            // when the collection is created.
            var conditionsProperty = this.Properties.Properties("Condition");
            if (conditionsProperty != null)
            {
                _conditions = new ConditionCollection(conditionsProperty);
            }
        }

  
        #region IBuild

        /// <summary>
        /// Makes sure both child nodes exist before a build, even when no directive or condition
        /// was set.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
            createCondition();
        }
        
        #endregion
    }
}
