/*
 * Drives an inspector that lets the user pick a dotted attribute path by walking a tree of entity
 * definitions and their attributes, with the chosen path held in the inherited string Value. The
 * constructor builds a Root PathItemViewModel with one child per usable entity definition. The
 * first PropertyChanged after that, or after Clear, runs a setup that picks the starting node and
 * walks any fixed parent path, relative path or stored Value down the tree. ActiveItem is the node
 * whose children are listed and CurrentItem the selected leaf; changing either rebuilds Value
 * through BuildPath. The _isResolving and _isSettingValue flags keep those setters from rewriting
 * Value while a path is being walked or written, and optional bound properties rebuild the whole
 * tree when an entity definition or relative path changes elsewhere.
 */
using System.ComponentModel;
using System.Text;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector.Util;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.resourcebuilder.kBuilder.Services;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class PathEditorViewModel : EditorBase<string>, ILabelledInspector
    {
        #region Fields

        /// <summary>
        /// Dotted path made of the resource paths of the DynamicVisualViewModel&lt;Items&gt;
        /// ancestors of the edited owner, outermost first, or null when there is no such ancestor.
        /// It is walked before the relative path and stripped from built paths.
        /// </summary>
        private string _parentPath;

        /// <summary>
        /// Path prefix walked after the parent path and stripped from what BuildPath returns; it
        /// comes from a bound property when one is given, else from the constructor argument.
        /// </summary>
        private string _relativePath;
        /// <summary>
        /// Set only when a bound property supplies the relative path; changes to that property
        /// arrive through OnRelativePathRefresh.
        /// </summary>
        private BoundPropertyDescriptor _relativePathPropertyDescriptor;

        /// <summary>
        /// True while a Resolve method moves ActiveItem, so the ActiveItem setter neither rewrites
        /// Value nor starts the parent path walk again.
        /// </summary>
        private bool _isResolving;
        /// <summary>
        /// True while Value is written from the tree; CurrentItem assignments that arrive meanwhile
        /// are not stored.
        /// </summary>
        private bool _isSettingValue;
        /// <summary>
        /// Bound property whose value names the single entity definition to show; attached through
        /// WithEntityDefRefresh.
        /// </summary>
        private BoundPropertyDescriptor _propertyDescriptor;
        /// <summary>
        /// When non-empty, only entity-link attributes with a linked definition name are listed, at
        /// every level of the tree.
        /// </summary>
        private string _entityDefRestriction;
        /// <summary>
        /// Preferred definitions; the constructor and OnRefresh fall back to _backupEntityDefList,
        /// then App.EntityDefList, when it is null, empty or starts with null.
        /// </summary>
        private IEnumerable<string> _entityDefList;
        private IEnumerable<string> _backupEntityDefList;
        private bool _areItemsVisible;
        private IViewModel _activeItem;
        private IViewModel _currentItem;

        #endregion Fields

        #region Properties

        public AppViewModel App { get; private set; }

        public PathItemViewModel Root { get; private set; }

        public bool AreItemsVisible
        {
            get => _areItemsVisible;
            set
            {
                if (_areItemsVisible != value)
                {
                    _areItemsVisible = value;
                    NotifyOfPropertyChange(() => AreItemsVisible);
                }
            }
        }

        /// <summary>
        /// Any change first clears CurrentItem, then either walks the fixed paths inside the new
        /// node or rebuilds Value from the tree.
        /// </summary>
        public IViewModel ActiveItem
        {
            get => _activeItem;
            set
            {
                if (!ReferenceEquals(_activeItem, value))
                {
                    CurrentItem = null;

                    // Taken when a node is chosen outside a resolve while Root, holding several
                    // definitions, was active and a parent path exists: the parent and relative
                    // paths are walked again inside the chosen definition, and Value is not
                    // rebuilt here.
                    if (!_isResolving
                        && _parentPath != null
                        && ReferenceEquals(_activeItem, Root)
                        && Root.Children.Count > 1)
                    {
                        // The parent path cannot be modified for multiple entity definitions
                        // Which means that the selected item will be ignored
                        _activeItem = value;
                        NotifyOfPropertyChange(() => ActiveItem);

                        ResolveParentPath();
                        ResolveRelativePath();
                    }
                    else
                    {
                        // Any CurrentItem assignment made while this flag is set, including from
                        // handlers of the notification below, is not stored.
                        _isSettingValue = true;

                        _activeItem = value;
                        NotifyOfPropertyChange(() => ActiveItem);

                        // A resolve passes through intermediate nodes, so Value is not rewritten
                        // at each step.
                        if (!_isResolving)
                        {
                            var path = BuildPath();
                            // BuildPath hands back the current Value when the tree yields no path,
                            // e.g. when Root becomes active, so the values compare equal and
                            // nothing is raised.
                            if (Value != path)
                            {
                                Value = path;
                                NotifyOfPropertyChange(() => IsClearEnabled);
                            }
                        }

                        _isSettingValue = false;
                    }
                }
            }
        }

        public IViewModel CurrentItem
        {
            get => _currentItem;
            set
            {
                if (!ReferenceEquals(_currentItem, value))
                {
                    // While Value is being written from the tree the new item is dropped, but the
                    // notification below still fires so bindings re-read the item that was kept.
                    if (!_isSettingValue)
                    {
                        _currentItem = value;
                    }

                    NotifyOfPropertyChange(() => CurrentItem);

                    // Clearing to null leaves Value as it is; a stored selection rewrites Value
                    // from ActiveItem plus this item.
                    if (!_isSettingValue && value != null)
                    {
                        _isSettingValue = true;
                        Value = BuildPath();
                        _isSettingValue = false;
                    }

                    NotifyOfPropertyChange(() => IsClearEnabled);
                }
            }
        }

        public string Path
        {
            get => Value;
            set => NotifyOfPropertyChange(() => Path);
        }

        public bool IsClearEnabled => !string.IsNullOrEmpty(Value);

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Same as the main constructor, with no entity definition restriction.
        /// </summary>
        public PathEditorViewModel(
            AppViewModel app,
            IEnumerable<string> entityDefList = null,
            IEnumerable<string> backupEntityDefList = null,
            ViewModel relativePathInstance = null,
            string relativePathPropertyName = null,
            string relativePath = null)
            : this(app, null, entityDefList, backupEntityDefList, relativePathInstance, relativePathPropertyName, relativePath)
        {
        }

        /// <summary>
        /// The relative path comes from a bound property when both a property name and an instance
        /// are given, else from the literal relativePath.
        /// </summary>
        public PathEditorViewModel(
            AppViewModel app,
            string entityDefRestriction,
            IEnumerable<string> entityDefList = null,
            IEnumerable<string> backupEntityDefList = null,
            ViewModel relativePathInstance = null,
            string relativePathPropertyName = null,
            string relativePath = null)
        {
            _entityDefRestriction = entityDefRestriction;
            // ToArray copies the sequences, so OnRefresh works from the lists as they were at
            // construction.
            _entityDefList = entityDefList?.ToArray();
            _backupEntityDefList = backupEntityDefList?.ToArray();

            if (!string.IsNullOrEmpty(relativePathPropertyName) && relativePathInstance != null)
            {
                _relativePathPropertyDescriptor = BoundPropertyDescriptor.FromProperty(relativePathInstance, relativePathPropertyName);
                _relativePathPropertyDescriptor.ValueChanged += OnRelativePathRefresh;
                _relativePath = _relativePathPropertyDescriptor.Value?.ToString();
            }
            else if (!string.IsNullOrEmpty(relativePath))
            {
                _relativePath = relativePath;
            }

            App = app;
            Root = new PathItemViewModel(this)
            {
                EntityDefRestriction = _entityDefRestriction,
            };

            // Falls back to the backup list when the given list is null, empty or begins with
            // null, and to all of the App's entity definitions when there is no backup either.
            // E.g. a list of { null } with a backup of { "A" } builds only A.
            if (entityDefList == null || !entityDefList.Any() || entityDefList.First() == null)
            {
                entityDefList = _backupEntityDefList;
            }

            if (entityDefList == null)
            {
                entityDefList = App.EntityDefList;
            }

            // Distinct keeps a repeated definition from appearing twice under Root.
            foreach (var entityDef in entityDefList.Distinct())
            {
                var pathItemViewModel = new PathItemViewModel(this)
                {
                    EntityDef = entityDef,
                    EntityDefRestriction = _entityDefRestriction
                };
                pathItemViewModel.Build();

                // With a restriction Build adds only entity-link attributes; links whose linked
                // definition name is empty are removed here, and i steps back after each removal
                // so the following child is not skipped.
                if (!string.IsNullOrEmpty(_entityDefRestriction))
                {
                    for (int i = 0; i < pathItemViewModel.Children.Count; i++)
                    {
                        if (string.IsNullOrEmpty((pathItemViewModel.Children[i] as PathItemViewModel)?.EntityDef))
                        {
                            pathItemViewModel.Children.RemoveAt(i);
                            i--;
                        }
                    }
                }

                // Definitions left with no attributes are kept out of the tree.
                if (pathItemViewModel.Children.Count > 0)
                {
                    Root.Children.Add(pathItemViewModel);
                }
            }

            Root.InitializeViewModel();

            // The handler sees every property change, including this class's own notifications,
            // and does its setup whenever ActiveItem is null.
            PropertyChanged += PathEditorViewModel_PropertyChanged;
        }

        /// <summary>
        /// Binds the tree to a property naming one entity definition, so each change of that
        /// property rebuilds the tree through OnRefresh. Returns this so it can be chained after
        /// the constructor.
        /// </summary>
        public PathEditorViewModel WithEntityDefRefresh(ViewModel instance, string propertyName)
        {
            _propertyDescriptor = BoundPropertyDescriptor.FromProperty(instance, propertyName);
            _propertyDescriptor.ValueChanged += OnRefresh;
            return this;
        }

        public PathEditorViewModel WithEntityDefRefresh(ViewModel instance, Expression<Func<ViewModel, string>> propertyExpression)
        {
            // Same binding, with the property name read from the lambda.
            var propertyName = ExpressionUtility.GetPropertyName(propertyExpression);
            _propertyDescriptor = BoundPropertyDescriptor.FromProperty(instance, propertyName);
            _propertyDescriptor.ValueChanged += OnRefresh;
            return this;
        }

        /// <summary>
        /// Rebuilds Root from scratch: a given entityDef yields a tree of just that definition,
        /// otherwise the same fallback list as the constructor is used. Clear then empties Value
        /// and nulls ActiveItem, so the next PropertyChanged runs setup against the new Root.
        /// </summary>
        private void OnRefresh(string entityDef = null)
        {
            var entityDefList = _entityDefList;
            Root = new PathItemViewModel(this)
            {
                EntityDefRestriction = _entityDefRestriction
            };

            if (entityDefList == null || !entityDefList.Any() || entityDefList.First() == null)
            {
                entityDefList = _backupEntityDefList;
            }

            if (entityDefList == null)
            {
                entityDefList = App.EntityDefList;
            }

            if (!string.IsNullOrEmpty(entityDef))
            {
                var pathItemViewModel = new PathItemViewModel(this)
                {
                    EntityDef = entityDef,
                    EntityDefRestriction = _entityDefRestriction
                };
                pathItemViewModel.Build();

                // Same filtering as in the constructor.
                if (!string.IsNullOrEmpty(_entityDefRestriction))
                {
                    for (int i = 0; i < pathItemViewModel.Children.Count; i++)
                    {
                        if (string.IsNullOrEmpty((pathItemViewModel.Children[i] as PathItemViewModel)?.EntityDef))
                        {
                            pathItemViewModel.Children.RemoveAt(i);
                            i--;
                        }
                    }
                }

                if (pathItemViewModel.Children.Count > 0)
                {
                    Root.Children.Add(pathItemViewModel);
                }
            }
            else
            {
                foreach (var edef in entityDefList.Distinct())
                {
                    var pathItemViewModel = new PathItemViewModel(this)
                    {
                        EntityDef = edef,
                        EntityDefRestriction = _entityDefRestriction
                    };
                    pathItemViewModel.Build();

                    if (!string.IsNullOrEmpty(_entityDefRestriction))
                    {
                        for (int i = 0; i < pathItemViewModel.Children.Count; i++)
                        {
                            if (string.IsNullOrEmpty((pathItemViewModel.Children[i] as PathItemViewModel)?.EntityDef))
                            {
                                pathItemViewModel.Children.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (pathItemViewModel.Children.Count > 0)
                    {
                        Root.Children.Add(pathItemViewModel);
                    }
                }
            }

            Root.InitializeViewModel();
            Clear();
        }

        private void OnRelativePathRefresh(object sender, EventArgs e)
        {
            var relativePath = _relativePathPropertyDescriptor.Value?.ToString();
            // Notifications that leave the relative path unchanged are ignored; otherwise the tree
            // is rebuilt from the full list and Value cleared.
            if (relativePath == _relativePath)
            {
                return;
            }

            _relativePath = relativePath;
            OnRefresh();
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            // The bound value is cast to string; a null or empty value rebuilds from the full list
            // rather than a single definition.
            OnRefresh((string)_propertyDescriptor.Value);
        }

        public void Clear()
        {
            Value = string.Empty;
            // Setting ActiveItem to null raises a notification while ActiveItem is null, so
            // PathEditorViewModel_PropertyChanged runs its setup again from the current Root.
            ActiveItem = null;
            NotifyOfPropertyChange(() => IsClearEnabled);
        }

        /// <summary>
        /// Detaches from both bound descriptors so their changes stop reaching this editor.
        /// </summary>
        protected override void OnDispose()
        {
            if (_propertyDescriptor != null)
            {
                _propertyDescriptor.ValueChanged -= OnRefresh;
            }

            if (_relativePathPropertyDescriptor != null)
            {
                _relativePathPropertyDescriptor.ValueChanged -= OnRelativePathRefresh;
            }

            base.OnDispose();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Does the setup whenever ActiveItem is null and keeps Path in step with Value. Setup
        /// makes Root active, collects the parent path and, when only one definition exists, opens
        /// it and walks the stored paths.
        /// </summary>
        private void PathEditorViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ActiveItem == null)
            {
                // Assigned before anything else, so later notifications in this block find
                // ActiveItem set and skip the setup.
                ActiveItem = Root;

                var viewModel = BoundPropertyDescriptor.PropertyOwner as ResourceViewModel;
                string path = null;
                DynamicVisualViewModel<Items> ancestor;

                // Build the ancestor property path to support restriction of linked entity defs
                while ((ancestor = viewModel?.GetAncestorViewModel<DynamicVisualViewModel<Items>>(int.MaxValue)) != null)
                {
                    // Walking up from the owner, nearest ancestor first, each older path is placed
                    // after the newer one: ancestors with paths "Inner" then "Outer" give
                    // "Outer.Inner".
                    path = path == null ? ancestor.Resource.Path() : ancestor.Resource.Path() + "." + path;
                    viewModel = ancestor;
                }

                _parentPath = path;

                // With several definitions nothing is walked yet; the ActiveItem setter walks the
                // parent path once one is chosen from Root.
                if (Root.Children.Count == 1)
                {
                    ActiveItem = Root.Children.First();
                    // Builds the next level so each attribute's children exist before the paths
                    // are walked.
                    foreach (var child in ((PathItemViewModel)ActiveItem).Children)
                    {
                        ((PathItemViewModel)child).Build();
                    }

                    if (_parentPath != null)
                    {
                        // The parent path runs first, then the relative path continues from
                        // wherever it ended.
                        ResolveParentPath();
                        ResolveRelativePath();
                    }
                    else if (_relativePath != null)
                    {
                        ResolveRelativePath();
                    }
                    else
                    {
                        // With no fixed paths the stored Value is replayed, so the editor reopens
                        // on the saved selection.
                        ResolveCurrentPath();
                    }
                }
            }

            // Path mirrors Value, so each Value change is passed on as a Path change.
            if (e.PropertyName == "Value")
            {
                NotifyOfPropertyChange(() => Path);
            }
        }

        /// <summary>
        /// Walks _parentPath one dot-separated segment at a time, matching each segment to a
        /// child's Attribute under ActiveItem and making the match active. E.g. "Items.Rows" opens
        /// Items, then Rows inside it. An unmatched segment resets to Root, or to the single
        /// definition node, and stops.
        /// </summary>
        private void ResolveParentPath()
        {
            // Held for the whole walk and cleared in finally, even on an exception, so the
            // ActiveItem setter neither writes Value nor starts this walk again.
            _isResolving = true;
            try
            {
                foreach (var split in _parentPath.Split('.'))
                {
                    bool found = false;
                    foreach (PathItemViewModel child in ((PathItemViewModel)ActiveItem).Children)
                    {
                        if (child.Attribute == split)
                        {
                            // Builds the match and its children so the next segment can be found
                            // and the listed items can be opened.
                            child.Build();
                            foreach (PathItemViewModel c in child.Children)
                            {
                                c.Build();
                            }

                            // The first child is removed; where it is the navigate-up entry
                            // PathItemViewModel places at index 0, the user cannot step above the
                            // fixed prefix.
                            if (child.Children.Count > 0) child.Children.RemoveAt(0);
                            ActiveItem = child;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        ActiveItem = Root;
                        if (Root.Children.Count == 1)
                        {
                            ActiveItem = Root.Children.First();
                        }

                        break;
                    }
                }
            }
            finally
            {
                _isResolving = false;
            }
        }

        /// <summary>
        /// Same walk for _relativePath, continuing from wherever ActiveItem stands after the parent
        /// path. The early return on an empty relative path still passes through finally, so
        /// _isResolving is reset.
        /// </summary>
        private void ResolveRelativePath()
        {
            _isResolving = true;
            try
            {
                if (string.IsNullOrEmpty(_relativePath))
                {
                    return;
                }

                foreach (var split in _relativePath.Split('.'))
                {
                    bool found = false;
                    foreach (PathItemViewModel child in ((PathItemViewModel)ActiveItem).Children)
                    {
                        if (child.Attribute == split)
                        {
                            child.Build();
                            foreach (PathItemViewModel c in child.Children)
                            {
                                c.Build();
                            }

                            // As in ResolveParentPath, the matched node loses its first child.
                            if (child.Children.Count > 0) child.Children.RemoveAt(0);
                            ActiveItem = child;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        ActiveItem = Root;
                        if (Root.Children.Count == 1)
                        {
                            ActiveItem = Root.Children.First();
                        }

                        break;
                    }
                }
            }
            finally
            {
                _isResolving = false;
            }
        }

        /// <summary>
        /// Replays the stored Value: each segment but the last becomes ActiveItem and the last
        /// becomes CurrentItem. E.g. "Owner.Name" opens Owner and selects Name. Unlike the fixed
        /// path walks, no child is removed.
        /// </summary>
        private void ResolveCurrentPath()
        {
            _isResolving = true;
            try
            {
                if (Value == null)
                {
                    return;
                }

                var splits = Value.Split('.');
                for (int i = 0; i < splits.Length; i++)
                {
                    var split = splits[i];
                    var found = false;
                    foreach (PathItemViewModel child in ((PathItemViewModel)ActiveItem).Children)
                    {
                        if (child.Attribute == split)
                        {
                            child.Build();
                            foreach (PathItemViewModel c in child.Children)
                            {
                                c.Build();
                            }

                            if (i < splits.Length - 1)
                            {
                                ActiveItem = child;
                            }
                            else
                            {
                                // The CurrentItem setter does not check _isResolving, so this
                                // selection rebuilds Value through BuildPath.
                                CurrentItem = child;
                            }

                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        ActiveItem = Root;
                        if (Root.Children.Count == 1)
                        {
                            ActiveItem = Root.Children.First();
                        }

                        break;
                    }
                }
            }
            finally
            {
                _isResolving = false;
            }
        }

        /// <summary>
        /// Builds the dotted path from the tree: the selected leaf, then the name of ActiveItem and
        /// each parent, stopping below the definition level. Referenced items give their Label,
        /// others their Attribute. The fixed parent and relative prefixes are then stripped, and
        /// where nothing is left the current Value is returned unchanged.
        /// </summary>
        private string BuildPath()
        {
            var sb = new StringBuilder();
            var activeItem = (PathItemViewModel)ActiveItem;
            var currentItem = (PathItemViewModel)CurrentItem;
            // Navigate-up entries and definition nodes directly under Root never become part of
            // the path.
            if (currentItem != null
                && !currentItem.IsNavigateUp
                && !Root.Children.Contains(currentItem))
            {
                sb.Insert(0, currentItem.IsReferenced ? currentItem.Label : currentItem.Attribute);
            }

            // Climbs parent by parent until Root or a direct child of Root, prefixing each name:
            // ActiveItem Owner under definition Task with leaf Name gives "Owner.Name".
            while (!ReferenceEquals(activeItem, Root) && !Root.Children.Contains(activeItem))
            {
                if (sb.Length > 0)
                {
                    sb.Insert(0, '.');
                }

                sb.Insert(0, activeItem.IsReferenced ? activeItem.Label : activeItem.Attribute);

                activeItem = activeItem.GetParentViewModel<PathItemViewModel>();
            }

            // At Root, or at a definition node with no leaf selected, there is nothing to build,
            // so Value stays.
            if (sb.Length == 0)
            {
                return Value;
            }

            var fullPath = sb.ToString();
            // E.g. with _parentPath "Items", "Items.Owner.Name" becomes "Owner.Name"; a path equal
            // to the prefix keeps the old Value.
            if (_parentPath != null && fullPath.StartsWith(_parentPath))
            {
                fullPath = fullPath.Remove(0, _parentPath.Length);
                fullPath = fullPath.TrimStart('.');
                if (fullPath.Length == 0)
                {
                    return Value;
                }
            }

            // The relative path is stripped from what remains after the parent path, in the same
            // order in which the two are walked.
            if (_relativePath != null && fullPath.StartsWith(_relativePath))
            {
                fullPath = fullPath.Remove(0, _relativePath.Length);
                fullPath = fullPath.TrimStart('.');
                if (fullPath.Length == 0)
                {
                    return Value;
                }
            }

            return fullPath;
        }
        #endregion Methods
    }
}
