/*
 * Defines a lookup field that picks values from a named list or a list expression, with an
 * optional items path, a single where condition, parent paths, value filters and a layout. Plain
 * values live directly in the property collection. The layout, condition, parent paths and value
 * filters are nested collections mirrored by cached wrapper fields. Wrappers are made on first use
 * via Properties.New, Prepare creates the parent paths ahead of a build, and onPropertiesSet
 * rebuilds every wrapper whose nested collection is already stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Lookup : Field<Lookup>, IBuild
    {
        /// <summary>
        /// Wrappers over nested collections. Each stays null until it is created by a setter, by
        /// Prepare, or by onPropertiesSet.
        /// </summary>
        private PropertiedCollection<LookupParentPath> _parentPaths;
        private ConditionCollection _whereConditions;
        private LookupLayout _layout;
        private LookupValueFilterCollection _valueFilters;

        #region Properties

        [Bindable(true)]
        public LookupLayout Layout()
        {
            return _layout;
        }

        public Lookup Layout(LookupLayout layout)
        {
            _layout = layout;
            // Stores the layout's nested properties alongside the cached object, so the layout is
            // restored on load.
            Properties.Properties(Names.Layout, layout?.Properties);
            return this;
        }

        public override string Type => Names.Lookup;

        [Bindable(true)]
        [LookupListEditor]
        public string List()
        {
            return Properties.String(Names.List);
        }

        public Lookup List(string list)
        {
            Properties.String(Names.List, list);
            return this;
        }

        public string ListExpression()
        {
            // Uses the member name directly as the key instead of an entry in Names; the stored
            // key is "ListExpression".
            return Properties.String(nameof(ListExpression));
        }

        public Lookup ListExpression(string listExpression)
        {
            Properties.String(nameof(ListExpression), listExpression);
            return this;
        }

        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public Lookup ItemsPath(string itemsPath)
        {
            Properties.String(Names.ItemsPath, itemsPath);
            return this;
        }

        [Bindable(true)]
        public Condition ItemsWhere()
        {
            // Only the first condition is exposed. The result is null when no condition has been
            // stored.
            return _whereConditions?.FirstOrDefault();
        }

        public Lookup ItemsWhere(Condition condition)
        {
            // Clearing first keeps at most one condition: calling ItemsWhere(a) and then
            // ItemsWhere(b) leaves only b.
            _whereConditions?.Clear();
            // A null condition only clears, so ItemsWhere() then returns null.
            if (condition != null)
            {
                if (_whereConditions is null)
                {
                    // The collection is created only when a non-null condition arrives.
                    _whereConditions = new ConditionCollection(Properties.New(Names.ItemsWhere));
                }
                _whereConditions.Add(condition);
            }
            return this;
        }

        [Bindable(true)]
        public IOrdered<LookupParentPath> ParentPaths()
        {
            // Returns the empty placeholder rather than creating the collection.
            return _parentPaths ?? OrderedHelper<LookupParentPath>.Empty;
        }

        public Lookup ParentPath(LookupParentPath parentPath)
        {
            createParentPaths();
            _parentPaths.Add(parentPath);
            return this;
        }
        #endregion Properties

        public Lookup() : base(Names.Lookup)
        {
        }

        public Lookup(PropertyCollection properties) : base(properties)
        {
        }

        public Lookup ValueFilter(LookupValueFilter filter)
        {
            // The value filter collection is created lazily, on the first filter added.
            if (_valueFilters == null)
            {
                _valueFilters = new LookupValueFilterCollection(Properties.New(Names.ValueFilters));
            }
            _valueFilters.Add(filter);
            return this;
        }

        [Bindable(true)]
        public IOrdered<LookupValueFilter> ValueFilters()
        {
            return _valueFilters ?? OrderedHelper<LookupValueFilter>.Empty;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each nested collection is rewrapped only when its key is stored; a missing key
            // leaves its wrapper unchanged.
            var parentPaths = Properties.Properties(Names.ParentPaths);
            if (parentPaths != null)
            {
                _parentPaths = new PropertiedCollection<LookupParentPath>(parentPaths);
            }

            var layout = Properties.Properties(Names.Layout);
            if (layout != null)
            {
                _layout = new LookupLayout(layout);
            }

            var valueFilters = Properties.Properties(Names.ValueFilters);
            if (valueFilters != null)
            {
                _valueFilters = new LookupValueFilterCollection(valueFilters);
            }

            var whereConditions = Properties.Properties(Names.ItemsWhere);
            if (whereConditions != null)
            {
                _whereConditions = new ConditionCollection(whereConditions);
            }
        }

        #region IBuild

        /// <summary>
        /// Declared public rather than as an explicit interface member, so callers can invoke it
        /// directly. It creates only the parent path collection, not the filters or the condition.
        /// </summary>
        public void Prepare()
        {
            createParentPaths();
        }
        #endregion IBuild

        private void createParentPaths()
        {
            if (_parentPaths is null)
            {
                _parentPaths = new PropertiedCollection<LookupParentPath>(Properties.New(Names.ParentPaths));
            }
        }

        private static class Names
        {
            public const string List = nameof(List);
            public const string Lookup = nameof(Lookup);
            public const string ParentPaths = nameof(ParentPaths);
            public const string Layout = nameof(Layout);
            public const string ItemsPath = nameof(ItemsPath);
            public const string ItemsWhere = nameof(ItemsWhere);
            public const string ValueFilters = nameof(ValueFilters);
        }
    }
}
