/*
 * Describes a link box shown inside an items field. Its query string, selection mode, navigation
 * flag, data and dependent paths and dependency flags are stored as plain property values. Data
 * explicits, label paths and query parameter paths are kept in nested property collections behind
 * lazily created wrapper fields. Adding an item creates its wrapper through Properties.New,
 * IBuild.Prepare creates the label and query parameter path wrappers ahead of a build, and
 * onPropertiesSet rewraps any nested collections found when properties are assigned. Setters
 * return this for chaining.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;
    [Bindable(true)]
    public class LinkBoxItemsField : ItemsField<LinkBoxItemsField>, IDependent, IBuild
    {
        /// <summary>
        /// The three wrappers over nested collections stay null until a first add, Prepare, or
        /// onPropertiesSet finds stored data for them.
        /// </summary>
        private ExplicitCollection _explicits;
        private LabelPathCollection _labelPaths;
        private QueryParameterPathCollection _queryParameterPaths;

        #region Properties

        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault<SelectionMode>(Names.SelectionMode);
        }

        public LinkBoxItemsField SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);
            return this;
        }

        [Bindable(true)]
        [QueryEditor]
        public string Query()
        {
            // Returns the raw query text as stored; nothing here parses or checks it.
            return Properties.String(Names.Query);
        }

        public LinkBoxItemsField Query(string query)
        {
            Properties.String(Names.Query, query);
            return this;
        }

        [Bindable(true)]
        public bool CanNavigate()
        {
            // Reads as false when the flag was never stored.
            return Properties.BoolOrDefault(Names.CanNavigate, false).Value;
        }

        public LinkBoxItemsField CanNavigate(bool canNavigate)
        {
            Properties.Bool(Names.CanNavigate, canNavigate);
            return this;
        }

        public LinkBoxItemsField QueryParameterPath(QueryParameterPath queryParameterPath)
        {
            // Creates the collection on demand so that Add always has a target.
            createQueryParameterPaths();
            _queryParameterPaths.Add(queryParameterPath);
            return this;
        }

        [Bindable(true)]
        public IOrdered<QueryParameterPath> QueryParameterPaths()
        {
            // Returns the empty ordered placeholder rather than null. Unlike LabelPaths(), it does
            // not create the collection.
            return _queryParameterPaths ?? OrderedHelper<QueryParameterPath>.Empty;
        }

        public LinkBoxItemsField RemoveQueryParameterPath(QueryParameterPath queryParameterPath)
        {
            // Does nothing when the collection was never created.
            _queryParameterPaths?.Remove(queryParameterPath);
            return this;
        }

        private void createQueryParameterPaths()
        {
            if (_queryParameterPaths is null)
            {
                _queryParameterPaths = new QueryParameterPathCollection(Properties.New(Names.QueryParameterPaths));
            }
        }
        #endregion Properties

        #region Explicits

        [Bindable(true)]
        [PathEditor]
        public string DataPath()
        {
            return Properties.String(Names.DataPath);
        }

        public LinkBoxItemsField DataPath(string path)
        {
            Properties.String(Names.DataPath, path);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string DependentPath()
        {
            return Properties.String(Names.DependentPath);
        }

        public LinkBoxItemsField DependentPath(string path)
        {
            Properties.String(Names.DependentPath, path);
            return this;
        }

        [Bindable(true)]
        public DependencyFlags DependencyBehavior()
        {
            return Properties.EnumOrDefault<DependencyFlags>(Names.DependencyBehavior);
        }

        public LinkBoxItemsField DependencyBehavior(DependencyFlags flags)
        {
            Properties.Enum(Names.DependencyBehavior, flags);
            return this;
        }

        [Bindable(false)]
        public IEnumerable<DataExplicit> DataExplicits()
        {
            if (_explicits is null)
                return Enumerable.Empty<DataExplicit>();

            // Only DataExplicit entries are returned; other explicit kinds stay in the collection
            // but are not listed.
            return _explicits.OfType<DataExplicit>();
        }

        public LinkBoxItemsField DataExplicits(params string[] paths)
        {
            // Casting to IEnumerable<string> routes to the loop overload. Passing the array
            // unchanged would pick this params method again and recurse.
            return DataExplicits((IEnumerable<string>)paths);
        }

        public LinkBoxItemsField DataExplicits(IEnumerable<string> paths)
        {
            // For the paths "a" and "b", two DataExplicit entries are appended in that order. A
            // null sequence throws NullReferenceException at the foreach.
            foreach (var path in paths)
            {
                var explicit_ = new DataExplicit(path);
                addExplicit(explicit_);
            }
            return this;
        }

        private void addExplicit(Explicit @explicit)
        {
            if (_explicits is null)
            {
                // The Explicits nested collection is only created once the first explicit is
                // added.
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            }
            _explicits.Add(@explicit);
        }
        #endregion Explicits

        #region LabelPaths
        public LinkBoxItemsField LabelPath(LabelPath labelPath)
        {
            createLabelPaths();
            _labelPaths.Add(labelPath);
            return this;
        }

        public LinkBoxItemsField LabelPaths(LabelPathCollection labelPaths)
        {
            // Assigning null clears the cached wrapper and passes null for the stored LabelPaths
            // entry. The next LabelPaths() or LabelPath(...) call then creates a fresh empty
            // collection.
            _labelPaths = labelPaths;
            Properties.Properties(Names.LabelPaths, labelPaths?.Properties);
            return this;
        }

        public LabelPathCollection LabelPaths()
        {
            // Ensures a non-null result by creating the collection when it is absent.
            createLabelPaths();
            return _labelPaths;
        }

        private void createLabelPaths()
        {
            if (_labelPaths is null)
            {
                _labelPaths = new LabelPathCollection(Properties.New(Names.LabelPaths));
            }
        }
        #endregion LabelPaths

        public LinkBoxItemsField() : base(Names.LinkBox)
        {
        }

        public LinkBoxItemsField(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Runs after the base handler. Each key that is present replaces its wrapper; a
            // missing key leaves the field as it was.
            var explicits = Properties.Properties(Names.Explicits);
            if (explicits != null)
            {
                _explicits = new ExplicitCollection(explicits);
            }

            var labelPaths = Properties.Properties(Names.LabelPaths);
            if (labelPaths != null)
            {
                _labelPaths = new LabelPathCollection(labelPaths);
            }

            var queryParameterPaths = Properties.Properties(Names.QueryParameterPaths);
            if (queryParameterPaths != null)
            {
                _queryParameterPaths = new QueryParameterPathCollection(queryParameterPaths);
            }

        }

        #region IBuild

        void IBuild.Prepare()
        {
            // Explicits are not created here; they appear only when a data explicit is added or
            // loaded.
            createLabelPaths();
            createQueryParameterPaths();
        }
        #endregion

        private static class Names
        {
            public const string LinkBox = nameof(LinkBox);
            public const string SelectionMode = nameof(SelectionMode);
            public const string Query = nameof(Query);
            public const string QueryParameterPaths = nameof(QueryParameterPaths);
            public const string DataPath = nameof(DataPath);
            public const string DependentPath = nameof(DependentPath);
            public const string DependencyBehavior = nameof(DependencyBehavior);
            public const string Explicits = nameof(Explicits);
            public const string LabelPaths = nameof(LabelPaths);
            public const string CanNavigate = nameof(CanNavigate);
        }
    }
}
