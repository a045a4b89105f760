/*
 * Names a set of variables and holds them in order in a VariableCollection stored under the child
 * key Variables. The collection is created lazily. onPropertiesSet wraps stored child properties
 * if there are any, while adding a variable or the build step's Prepare creates an empty
 * collection when none exists yet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;


namespace alnevan.galnelio.hub.definition.variable
{
    [Bindable(true)]
    public class VariableSet : Propertied, IBuild
    {
        private VariableCollection _variables;

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public VariableSet Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Note the ordering of variables matters.
        /// A variable can only reference properties that have been calculated by a variable that precedes it.
        /// </summary>
        /// <returns></returns>
        [Bindable(true),IsSorted(false)]
        public IOrdered<Variable> Variables()
        {
            // Returns the shared empty ordered list while no collection exists, so callers do not
            // get null.
            return _variables ?? OrderedHelper<Variable>.Empty;
        }

        /// <summary>
        /// Appends at the end, which fixes the variable's position in evaluation order; the
        /// collection is created first so the add does not hit null.
        /// </summary>
        public VariableSet Variable(Variable variable)
        {
            createVariables();

            _variables.Add(variable);
            return this;
        }


        public VariableSet():base(Names.VariableSet)
        {
        }

        public VariableSet(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var properties = Properties.Properties(Names.Variables);
            if (properties != null)
                _variables = new VariableCollection(properties);


        }

        private void createVariables() {
            if (_variables == null)
                _variables = new VariableCollection(Properties.New(Names.Variables));
        }

        /// <summary>
        /// Makes sure the Variables child exists before building, even when no variable was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createVariables();
        }

        private static class Names
        {
            public const string VariableSet = "VariableSet";
            public const string Variables = "Variables";
            public const string Name = "Name";
        }


    }
}
