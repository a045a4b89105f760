/*
 * Defines two property-backed definition nodes used by mappers. AutoResolve is a set of flags and
 * exception lists chosen by field kind; EntityOn is a path plus an optional single condition. Each
 * getter reads a value from the inherited Properties store under a key from the nested Names
 * class. Each setter writes the same key and returns the instance, so calls can be chained.
 * EntityOn also keeps a ConditionCollection wrapper for its When node, which it builds lazily on
 * the first non-null assignment or rebuilds in onPropertiesSet when properties are loaded.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper
{
    [Bindable(true)]
    public class AutoResolve : Propertied
    {

        /// <summary>
        /// Reads the flag with null as its fallback value rather than false.
        /// </summary>
        [Bindable(true)]
        public bool? AllNonEntityFields() => Properties.BoolOrDefault(Names.AllNonEntityFields, null);

        /// <summary>
        /// Writes the nullable value under the key the getter reads, then returns the instance for
        /// chaining; the other setters in this file follow the same pattern.
        /// </summary>
        public AutoResolve AllNonEntityFields(bool? allNonEntityFields)
        {
            Properties.Bool(Names.AllNonEntityFields, allNonEntityFields);
            return this;
        }

        /// <summary>
        /// The except list is kept as one string; nothing in this class splits or validates it.
        /// </summary>
        [Bindable(true)]
        public string AllNonEntityFieldsExcept() => Properties.String(Names.AllNonEntityFieldsExcept);

        public AutoResolve AllNonEntityFieldsExcept(string allNonEntityFieldsExcept)
        {
            Properties.String(Names.AllNonEntityFieldsExcept, allNonEntityFieldsExcept);
            return this;
        }

        [Bindable(true)]
        public bool? AllNonEntityNonEmptyFields() => Properties.BoolOrDefault(Names.AllNonEntityNonEmptyFields, null);

        public AutoResolve AllNonEntityNonEmptyFields(bool? allNonEntityNonEmptyFields)
        {
            Properties.Bool(Names.AllNonEntityNonEmptyFields, allNonEntityNonEmptyFields);
            return this;
        }

        [Bindable(true)]
        public string AllNonEntityNonEmptyFieldsExcept() => Properties.String(Names.AllNonEntityNonEmptyFieldsExcept);

        public AutoResolve AllNonEntityNonEmptyFieldsExcept(string allNonEntityNonEmptyFieldsExcept)
        {
            Properties.String(Names.AllNonEntityNonEmptyFieldsExcept, allNonEntityNonEmptyFieldsExcept);
            return this;
        }

        [Bindable(true)]
        public bool? AllEntityFields() => Properties.BoolOrDefault(Names.AllEntityFields, null);

        public AutoResolve AllEntityFields(bool? allEntityFields)
        {
            Properties.Bool(Names.AllEntityFields, allEntityFields);
            return this;
        }


        [Bindable(true)]
        public string AllEntityFieldsExcept() => Properties.String(Names.AllEntityFieldsExcept);

        public AutoResolve AllEntityFieldsExcept(string allEntityFieldsExcept)
        {
            Properties.String(Names.AllEntityFieldsExcept, allEntityFieldsExcept);
            return this;
        }

        /// <summary>
        /// Unlike the other getters, Fields carries no Bindable attribute.
        /// </summary>
        public string Fields() => Properties.String(Names.Fields);

        public AutoResolve Fields(string fields)
        {
            Properties.String(Names.Fields, fields);
            return this;
        }

        /// <summary>
        /// The parameterless constructor names the node AutoResolve, the same key Mapper uses when
        /// it stores this node; the other constructor wraps an already loaded collection.
        /// </summary>
        public AutoResolve() : base(Names.AutoResolve)
        {
            
        }

        public AutoResolve(PropertyCollection properties) : base(properties)
        {
            
        }

        static class Names
        {
            public const string AutoResolve = "AutoResolve";
            public const string AllNonEntityFields = "AllNonEntityFields";
            public const string AllNonEntityFieldsExcept = "AllNonEntityFieldsExcept";
            public const string AllNonEntityNonEmptyFields = "AllNonEntityNonEmptyFields";
            public const string AllNonEntityNonEmptyFieldsExcept = "AllNonEntityNonEmptyFieldsExcept";
            public const string AllEntityFields = "AllEntityFields";
            public const string AllEntityFieldsExcept = "AllEntityFieldsExcept";
            public const string Fields = "Fields";
        }
    }

    [Bindable(true)]
    public class EntityOn : Propertied
    {
        /// <summary>
        /// Backing wrapper for the When child node; it stays null until a non-null condition is set
        /// or loaded data contains a When node.
        /// </summary>
        private ConditionCollection _when;

        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String(Names.Path);

        public EntityOn Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public Condition When() => _when?.FirstOrDefault();

        /// <summary>
        /// Clears any existing condition before adding, so this method leaves at most one
        /// condition; passing null empties an existing When node rather than removing it.
        /// </summary>
        public EntityOn When(Condition resolveWhen)
        {
            _when?.Clear();
                
            if (resolveWhen != null)
            {
                // The When child is created only on the first non-null assignment, so setting null
                // on a fresh instance adds no node.
                _when ??= new ConditionCollection(Properties.New(Names.When));
                _when.Add(resolveWhen);
            }

            return this;
        }

        /// <summary>
        /// Named On, which matches the key Set uses when it stores its EntityOn.
        /// </summary>
        public EntityOn() : base(Names.On)
        {
        }

        public EntityOn(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Runs after properties are assigned and rebuilds the condition wrapper from a stored When
        /// node, so When() works on loaded definitions.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var when = Properties.Properties(Names.When);
            if(when != null) _when = new ConditionCollection(when);
        }

        internal static class Names
        {
            public const string On = "On";
            public const string When = "When";
            public const string Path = "Path";
        }
    }
}
