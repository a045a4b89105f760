/*
 * Describes a delete action for an items view: a disabled flag and a label stored as plain
 * properties, plus an enabled-when and a visible-when condition. Each condition lives in a
 * ConditionCollection built on a child property collection, cached in a field, and the getters and
 * setters work through that cache. When the object is built from existing properties,
 * onPropertiesSet rebuilds both caches from the stored child collections. Without that step the
 * condition getters would return null for loaded definitions.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsDelete : Propertied
    {
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;

        [Bindable(true)]
        public bool Disabled()
        {
            // Yields false when Disabled has never been set, so the action is enabled by default.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }

        public ItemsDelete Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);

            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ItemsDelete Label(string label)
        {
            Properties.String(Names.Label, label);

            return this;
        }

        [Bindable(true)]
        public Condition EnabledWhen()
        {
            // Null means no condition was ever set or loaded; otherwise the first stored condition
            // is returned, or null if the collection is empty.
            var enabledWhen = _enabledWhen;

            if (enabledWhen == null)
            {
                return null;
            }

            return enabledWhen.FirstOrDefault();
        }

        public ItemsDelete EnabledWhen(Condition enabledWhen)
        {
            // Replaces rather than appends: the old condition is cleared first, so the collection
            // holds at most one entry set through here. Passing null only clears it, and the
            // getter then returns null because the collection is empty. For example,
            // EnabledWhen(a) followed by EnabledWhen(b) leaves only b.
            _enabledWhen?.Clear();

            if (enabledWhen != null)
            {
                if (_enabledWhen == null)
                {
                    // The child collection is created only when the first non-null condition
                    // arrives, so a definition that never sets one gets no EnabledWhen entry from
                    // this method.
                    _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
                }

                _enabledWhen.Add(enabledWhen);
            }

            return this;
        }

        [Bindable(true)]
        public Condition VisibleWhen()
        {
            var visibleWhen = _visibleWhen;

            if (visibleWhen == null)
            {
                return null;
            }

            return visibleWhen.FirstOrDefault();
        }

        public ItemsDelete VisibleWhen(Condition visibleWhen)
        {
            // Same replace-then-add rule as EnabledWhen, applied to the VisibleWhen child
            // collection.
            _visibleWhen?.Clear();

            if (visibleWhen != null)
            {
                if (_visibleWhen == null)
                {
                    _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
                }

                _visibleWhen.Add(visibleWhen);
            }

            return this;
        }

        public ItemsDelete()
            : base(Names.ItemsDelete)
        { 
        }

        public ItemsDelete(PropertyCollection properties)
            : base(properties)
        { 
        }

        /// <summary>
        /// Runs after the base has taken the property values and wraps any stored EnabledWhen and
        /// VisibleWhen child collections, so the condition getters see loaded conditions. A missing
        /// child leaves its field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var enabledWhen = Properties.Properties(Names.EnabledWhen);

            if (enabledWhen != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhen);
            }

            var visibleWhen = Properties.Properties(Names.VisibleWhen);

            if (visibleWhen != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhen);
            }
        }

        static class Names
        {
            public const string ItemsDelete = "Delete";
            public const string Disabled = "Disabled";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string Label = "Label";
        }
    }
}
