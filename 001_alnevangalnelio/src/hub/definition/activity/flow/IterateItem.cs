/*
 * Flow item of kind Iterate. It holds separate behaviors for new and existing entries, ordered
 * explicits and variables, a transaction scope, an optional DisableAutoCostBehavior flag and
 * internal settings. Each child object is cached in a field and stored as a named child
 * collection. Setters write both, onPropertiesSet rebuilds the fields from whatever children
 * exist, and IBuild.Prepare fills each missing child except the internal settings with an empty
 * instance.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using collection;
    using definition.variable;
    using definition.visual;
    using entity;
    using property;
    using query.explicits;
    using resourcebuilder;
    using resourcebuilder.attribute;

    public class IterateItem : Item, IBuild
    {
        private IterateItemBehavior _existing;
        private IterateItemBehavior _new;
        private PropertiedCollection<DataExplicit> _explicits;
        private IterateItemInternal _internalSettings;
        private VariableCollection _variables;

        /// <summary>
        /// Internal so Item.Create can match the Iterate name.
        /// </summary>
        internal static class Names
        {
            public const string Iterate = "Iterate";
            public const string Set = "Set";
            public const string New = "New";
            public const string Existing = "Existing";
            public const string DisableAutoCostBehavior = "DisableAutoCostBehavior";
        }

        public bool? DisableAutoCostBehavior()
        {
            // Returns the nullable flag as stored, so an unset entry stays distinguishable from
            // false.
            return Properties.BoolOrDefault(Names.DisableAutoCostBehavior);
        }

        public IterateItem DisableAutoCostBehavior(bool? disableAutoCostBehavior)
        {
            Properties.Bool(Names.DisableAutoCostBehavior, disableAutoCostBehavior);

            return this;
        }

        public IterateItemBehavior New()
        {
            return _new;
        }

        public IterateItem New(IterateItemBehavior @new)
        {
            // The child collection is written before the field; passing null hands null to
            // Properties.Properties and sets the cached behavior to null.
            Properties.Properties(Names.New, @new == null ? null : @new.Properties);
            _new = @new;
            return this;
        }

        public IterateItemBehavior Existing()
        {
            return _existing;
        }

        public IterateItem Existing(IterateItemBehavior existing)
        {
            Properties.Properties(Names.Existing, existing == null ? null : existing.Properties);
            _existing = existing;
            return this;
        }

        /// <summary>
        /// Bindable(true) marks this getter for System.ComponentModel data binding.
        /// </summary>
        [Bindable(true)]
        public IOrdered<DataExplicit> Explicits()
        {
            var c = _explicits;
            return c == null ? OrderedHelper<DataExplicit>.Empty : c;
        }

        public IterateItem Explicits(IEnumerable<DataExplicit> explicits)
        {
            createExplicits();
            // Adds to any explicits already present rather than replacing them.
            _explicits.AddRange(explicits);
            return this;
        }

        public IterateItem Explicit(DataExplicit @explicit)
        {
            createExplicits();
            _explicits.Add(@explicit);
            return this;
        }

        private void createExplicits()
        {
            if (_explicits == null)
            {
                // Lazily creates the Explicits child, so an item carries none until an explicit is
                // added or Prepare runs.
                _explicits = new PropertiedCollection<DataExplicit>(Properties.New("Explicits"));
            }
        }

        [Bindable(true)]
        public IOrdered<Variable> Variables()
        {
            var c = _variables;
            return c == null ? OrderedHelper<Variable>.Empty : c;
        }

        public IterateItem Variable(Variable variable)
        {
            createVariables();
            _variables.Add(variable);
            return this;
        }

        public TransactionScope TransactionScope()
        {
            // Falls back to TransactionScope.Default when unset; the namespace-qualified name
            // avoids a clash with this method's own name.
            return Properties.EnumOrDefault("TransactionScope", definition.activity.flow.TransactionScope.Default);
        }

        public IterateItem TransactionScope(TransactionScope transactionScope)
        {
            Properties.Enum("TransactionScope", transactionScope);
            return this;
        }

        [Bindable(true)]
        public IterateItemInternal Internal()
        {
            return _internalSettings;
        }

        /// <summary>
        /// Sets the internal collection as the named child, replacing any earlier one; a
        /// null argument throws here.
        /// </summary>
        public IterateItem Internal(IterateItemInternal internalSettings)
        {
            _internalSettings = internalSettings;
            Properties.Properties(IterateItemInternal.Names.Internal, internalSettings.Properties);
            return this;
        }

        public IterateItem() : base(IterateItem.Names.Iterate)
        {
        }

        public IterateItem(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each child is restored only if present, so an absent one keeps its current field
            // value, which is null on a newly constructed item.
            var p = Properties.Properties(IterateItem.Names.New);
            if (p != null)
            {
                _new = new IterateItemBehavior(p);
            }

            p = Properties.Properties(IterateItem.Names.Existing);
            if (p != null)
            {
                _existing = new IterateItemBehavior(p);
            }

            // Explicits and Variables use literal keys that must match those in createExplicits
            // and createVariables.
            p = Properties.Properties("Explicits");
            if (p != null)
            {
                _explicits = new PropertiedCollection<DataExplicit>(p);
            }

            // The internal settings live under the key _Internal from IterateItemInternal.Names.
            p = Properties.Properties(IterateItemInternal.Names.Internal);
            if (p != null)
            {
                _internalSettings = new IterateItemInternal(p);
            }

            p = Properties.Properties("Variables");
            if (p != null)
            {
                _variables = new VariableCollection(p);
            }
        }

        /// <summary>
        /// Lazily creates the Variables child; used by Variable(...) and by Prepare.
        /// </summary>
        private void createVariables()
        {
            if (_variables == null)
            {
                _variables = new VariableCollection(Properties.New("Variables"));
            }
        }

        /// <summary>
        /// Fills only what is missing, so loaded or set children survive. Afterwards New(),
        /// Existing(), Return(), Explicits() and Variables() are all backed by child collections,
        /// while Internal() may still be null.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_new == null)
            {
                _new = new IterateItemBehavior(Properties.New(IterateItem.Names.New));
            }

            if (_existing == null)
            {
                _existing = new IterateItemBehavior(Properties.New(IterateItem.Names.Existing));
            }

            if (_return == null)
            {
                _return = new ItemReturn(Properties.New("Return"));
            }

            createExplicits();
            createVariables();
        }
    }
}
