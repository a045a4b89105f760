/*
 * Defines a query-driven link box field. Its scalar settings (selection mode, navigation flag,
 * dependency path and flags, data path) live as plain values in the property collection. Data
 * explicits, label paths and query parameter paths live in nested collections wrapped by cached
 * objects. Each wrapper is created lazily, by the first add or by IBuild.Prepare, through
 * Properties.New under its own key, and onPropertiesSet rebuilds the wrappers from any nested
 * collections already present when properties are assigned. The fluent setters return this so
 * calls can be chained, for example new LinkBox().CanNavigate(true).DataExplicits("A", "B").
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;
    [Bindable(true)]
    public class LinkBox : QueryField<LinkBox>, IDependent, IBuild
    {
        /// <summary>
        /// Holds explicits of any kind. Only the DataExplicit entries are exposed by
        /// DataExplicits().
        /// </summary>
        private ExplicitCollection _explicits;
        private LabelPathCollection _labelPaths;
        private QueryParameterPathCollection _queryParameterPaths;

        public override string Type => Names.LinkBox;

        public LinkBox() : base(Names.LinkBox)
        {
        }

        public LinkBox(PropertyCollection properties) : base(properties)
        {
        }

        #region Properties

        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault<SelectionMode>(Names.SelectionMode);
        }

        public LinkBox SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);
            return this;
        }

        [Bindable(true)]
        public bool? ProjectDirectoryContactsAvailable()
        {
            // Unlike CanNavigate, no fallback is passed, so the result can be null when the value
            // was never set. The setter, however, only accepts a plain bool.
            return Properties.BoolOrDefault(Names.ProjectDirectoryContactsAvailable);
        }

        public LinkBox ProjectDirectoryContactsAvailable(bool hasProjectDirectoryContacts)
        {
            Properties.Bool(Names.ProjectDirectoryContactsAvailable, hasProjectDirectoryContacts);
            return this;
        }

        [Bindable(true)]
        public bool CanNavigate()
        {
            // Falls back to false when unset, so .Value is read from a non-null default.
            return Properties.BoolOrDefault(Names.CanNavigate, false).Value;
        }

        public LinkBox CanNavigate(bool canNavigate)
        {
            Properties.Bool(Names.CanNavigate, canNavigate);
            return this;
        }

        public LinkBox QueryParameterPath(QueryParameterPath queryParameterPath)
        {
            // The collection must exist before Add, so it is created on first use.
            createQueryParameterPaths();
            _queryParameterPaths.Add(queryParameterPath);
            return this;
        }

        [Bindable(true)]
        public IOrdered<QueryParameterPath> QueryParameterPaths()
        {
            // Returns OrderedHelper's empty value instead of creating the collection, so reading
            // never adds a nested QueryParameterPaths entry.
            return _queryParameterPaths ?? OrderedHelper<QueryParameterPath>.Empty;
        }

        public LinkBox RemoveQueryParameterPath(QueryParameterPath queryParameterPath)
        {
            // Does nothing when no query parameter path was ever added.
            _queryParameterPaths?.Remove(queryParameterPath);
            return this;
        }

        private void createQueryParameterPaths()
        {
            if (_queryParameterPaths is null)
            {
                // The wrapper is bound to a new nested collection under the QueryParameterPaths
                // key, so entries added through it end up in this field's properties.
                _queryParameterPaths = new QueryParameterPathCollection(Properties.New(Names.QueryParameterPaths));
            }
        }
        #endregion Properties

        #region IDependent

        [Bindable(true)]
        [PathEditor]
        public string DependentPath()
        {
            return Properties.String(Names.DependentPath);
        }

        public LinkBox DependentPath(string path)
        {
            Properties.String(Names.DependentPath, path);
            return this;
        }

        [Bindable(true)]
        public DependencyFlags DependencyBehavior()
        {
            return Properties.EnumOrDefault<DependencyFlags>(Names.DependencyBehavior);
        }

        public LinkBox DependencyBehavior(DependencyFlags flags)
        {
            Properties.Enum(Names.DependencyBehavior, flags);
            return this;
        }
        #endregion IDependent

        #region Explicits

        [Bindable(true)]
        [PathEditor]
        public string DataPath()
        {
            return Properties.String(Names.DataPath);
        }

        public LinkBox DataPath(string dataPath)
        {
            Properties.String(Names.DataPath, dataPath);
            return this;
        }

        [Bindable(false)]
        public IEnumerable<DataExplicit> DataExplicits()
        {
            if (_explicits is null)
                return Enumerable.Empty<DataExplicit>();

            // Filters by type, so explicits of other kinds held in the same collection are
            // skipped.
            return _explicits.OfType<DataExplicit>();
        }

        public LinkBox DataExplicits(params string[] paths)
        {
            // The cast selects the IEnumerable<string> overload. Without it, the string[] argument
            // would bind to this params overload again and recurse without end.
            return DataExplicits((IEnumerable<string>)paths);
        }

        public LinkBox DataExplicits(IEnumerable<string> paths)
        {
            // Each path becomes its own DataExplicit, appended in order. A null sequence makes the
            // foreach throw NullReferenceException.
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
                // Created on the first added explicit, so nothing is created for a link box to
                // which no explicit is added.
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            }
            _explicits.Add(@explicit);
        }
        #endregion Explicits

        #region LabelPaths
        public LinkBox LabelPath(LabelPath labelPath)
        {
            createLabelPaths();
            _labelPaths.Add(labelPath);
            return this;
        }

        public LinkBox LabelPaths(LabelPathCollection labelPaths)
        {
            // Replaces both the cached wrapper and the stored nested properties, so the two stay
            // in step.
            _labelPaths = labelPaths;
            Properties.Properties(Names.LabelPaths, labelPaths?.Properties);
            return this;
        }

        [Bindable(true)]
        public LabelPathCollection LabelPaths()
        {
            // Unlike QueryParameterPaths(), this getter creates the collection when it is missing.
            // It therefore does not return null, even after LabelPaths(null).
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

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Each nested collection is wrapped only when present. A missing key leaves the
            // corresponding field unchanged.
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
            // Makes sure both collections exist before a build, so later code can add to them
            // without the lazy check. Explicits are not created here.
            createLabelPaths();
            createQueryParameterPaths();
        }
        #endregion

        private static class Names
        { 
            public const string LinkBox = nameof(LinkBox);
            public const string SelectionMode = nameof(SelectionMode);
            public const string QueryParameterPaths = nameof(QueryParameterPaths);
            public const string DependentPath = nameof(DependentPath);
            public const string DependencyBehavior = nameof(DependencyBehavior);
            public const string Explicits = nameof(Explicits);
            public const string LabelPaths = nameof(LabelPaths);
            public const string DataPath = nameof(DataPath);
            public const string ProjectDirectoryContactsAvailable = nameof(ProjectDirectoryContactsAvailable);
            public const string CanNavigate = nameof(CanNavigate);
        }
    }
}
