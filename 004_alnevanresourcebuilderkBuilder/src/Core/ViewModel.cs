/*
 * Base class for document view models that form a tree. Adding a child to Children runs
 * Children_CollectionChanged, which sets the child's ParentViewModel. That setter initializes or
 * uninitializes the child to match its parent, so initialization cascades down the tree. Dirty
 * state moves upward: IsDirty combines a node's own flag with IsChildrenDirty, and a node that
 * becomes dirty sets its initialized parent's IsChildrenDirty. While
 * Shell.ApplicationService.IsAppOpening is true, nothing is marked dirty and no
 * ViewModelChangedEventMessage is published. DisplayName is derived from Name with several
 * fallbacks, plus a trailing "*" when the node is dirty.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Utility;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using EditorAttribute = alnevan.galnelio.resourcebuilder.attribute.EditorAttribute;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public abstract class ViewModel : Document, IViewModel
    {
        public const string GeneralCategory = "General";

        /// <summary>
        /// Static, so it is resolved from IoC once on first access and then shared by every view
        /// model.
        /// </summary>
        private static ShellViewModel _shell;
        /// <summary>
        /// Its change callback is Children_CollectionChanged, which keeps parent links and dirty
        /// state in step with the collection.
        /// </summary>
        private readonly OwnerObservableCollection<IViewModel> _children;
        private IViewModel _parentViewModel;
        private bool _isEnabled = true;
        private bool _isDirty;
        private bool _isChildrenDirty;
        protected string _cachedDisplayName;

        public virtual string Name { get; set; }

        [Browsable(false)] public bool PublishOnChildrenChanged { get; set; } = true;

        [Browsable(false)] public bool CanRemove { get; set; } = true;

        /// <summary>
        /// Depends on Shell, so IoC must be able to supply a ShellViewModel before this is read.
        /// </summary>
        public IEventAggregator EventAggregator => Shell.EventAggregator;

        public static ShellViewModel Shell => _shell ?? (_shell = IoC.Get<ShellViewModel>());

        /// <summary>
        /// The shell's application service, which the designers call by this name.
        /// </summary>
        public static Services.ApplicationService ApplicationService => Shell.ApplicationService;

        /// <summary>
        /// These overrides only forward to the base members; they exist to attach Browsable(false)
        /// so the inspector hides them.
        /// </summary>
        [Browsable(false)] public override bool IsActive => base.IsActive;

        [Browsable(false)]
        public override bool IsNotifying
        {
            get => base.IsNotifying;
            set => base.IsNotifying = value;
        }
        [Browsable(false)]
        public override bool IsInitialized => base.IsInitialized;
        [Browsable(false)]
        public override object Parent
        {
            get => base.Parent;
            set => base.Parent = value;
        }

       

        [Browsable(false)]
        public OwnerObservableCollection<IViewModel> Children => _children;

        [Browsable(false)]
        public bool IsViewModelInitialized { get; private set; }
        /// <summary>
        /// True only once a view has been attached.
        /// </summary>
        [Browsable(false)]
        public bool IsOpen => GetView() != null;
        [Browsable(false)]
        public IViewModel ParentViewModel
        {
            get => _parentViewModel;
            // The order matters: the child is first uninitialized under its old parent (which also
            // clears the link), then gets the new parent, and is initialized only if that parent
            // already is. A view model that was initialized on its own must be uninitialized
            // before it is attached to an initialized parent, or InitializeViewModel throws.
            private set
            {
                if (_parentViewModel != value)
                {
                    if (_parentViewModel != null && IsViewModelInitialized)
                    {
                        UninitializeViewModel();
                    }
                    _parentViewModel = value;
                    if (_parentViewModel != null && _parentViewModel.IsViewModelInitialized)
                    {
                        InitializeViewModel();
                    }
                    NotifyOfPropertyChange(() => ParentViewModel);
                }
            }
        }

        /// <summary>
        /// Makes OnFirstInitializeViewModel run only on the first initialization, not after an
        /// uninitialize followed by another initialize.
        /// </summary>
        private bool _neverInitialized = true;

        /// <summary>
        /// When true, a child's OnViewModelChanged is also raised on this node. A child that hasn't
        /// set it takes its parent's value when it is initialized.
        /// </summary>
        [Browsable(false)] public bool DescendentsNotifyWhenModified { get; set; }

        [Browsable(false)]
        public virtual bool IsDirty
        {
            // The setter changes only the node's own flag, so setting it to false still leaves
            // IsDirty true while IsChildrenDirty is set.
            get => _isDirty || IsChildrenDirty;
            set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    RaiseDirtyChanged();
                }
            }
        }

        protected virtual bool IsChildrenDirty
        {
            get => _isChildrenDirty;
            set
            {
                if (_isChildrenDirty != value)
                {
                    _isChildrenDirty = value;

                    // Raises only when the node's own flag is false, because otherwise IsDirty was
                    // already true and hasn't changed. Clearing this flag never raises.
                    if (_isChildrenDirty && !_isDirty)
                    {
                        RaiseDirtyChanged();
                    }
                }
            }
        }

        [Browsable(false)]
        public virtual bool IsEnabled {
            get => _isEnabled;
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange(() => IsEnabled);
                }
            }
        }
        [Browsable(false)]
        public override string DisplayName {
            get
            {
                if (string.IsNullOrEmpty(_cachedDisplayName))
                {
                    // Caches Name into _cachedDisplayName the first time it is read, so later
                    // changes to Name are not picked up until _cachedDisplayName is cleared.
                    _cachedDisplayName = Name;
                }
                var name = _cachedDisplayName;
                if (string.IsNullOrEmpty(name))
                {
                    // A null or empty resource string gives "()", which moves on to the
                    // DisplayNameAttribute fallback and then to the spaced type name.
                    name = "(" + Properties.Resources.ResourceManager.GetString(GetType().Name) + ")";
                }
                if (name == "()")
                {
                    var attribute = GetType().GetAttributes<DisplayNameAttribute>(true).FirstOrDefault();
                    if (attribute != null)
                    {
                        name = "(" + attribute.DisplayName + ")";
                    }

                }
                if (name == "()")
                {
                    name = "(" + GetType().Name.ToPascalCaseSpaced() + ")";
                }

                // A dirty child makes its parent show "*" as well, through IsChildrenDirty.
                if (this.IsDirty || this.IsChildrenDirty)
                {
                    return name + "*";
                }

                return name;
            }
            set
            {
                // Setting null or empty makes the getter re-read Name on its next call.
                // OnDirtyChanged only notifies DisplayName while the node is initialized.
                if (value != _cachedDisplayName)
                {
                    _cachedDisplayName = value;
                    OnDirtyChanged();
                }
            }
        }

        [Browsable(false)] public virtual string TitleName => DisplayName;

        public ViewModel()
        {
            _children = new OwnerObservableCollection<IViewModel>(Children_CollectionChanged);

            // New instances start dirty, except while the application is opening, since loaded
            // content shouldn't count as unsaved.
            if (!Shell.ApplicationService.IsAppOpening)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// The steps run in this order: the first-time hook, the per-initialize hook, inheriting
        /// DescendentsNotifyWhenModified, marking the node initialized, initializing its children,
        /// and finally OnInitializedViewModel. The last hook therefore sees a fully initialized
        /// subtree. Calling it twice throws.
        /// </summary>
        public void InitializeViewModel()
        {
            if (IsViewModelInitialized)
            {
                throw new InvalidOperationException("Already Initialized");
            }

            if (_neverInitialized)
            {
                OnFirstInitializeViewModel();
            }

            OnInitializeViewModel();

            // Only copies a true value down; a flag already set to true on this node is kept.
            if (!DescendentsNotifyWhenModified && ParentViewModel is ViewModel vm)
            {
                DescendentsNotifyWhenModified = vm.DescendentsNotifyWhenModified;            
            }

            // Set before the children are initialized, so their dirty propagation and their
            // ParentViewModel checks already see this parent as initialized.
            IsViewModelInitialized = true;

            _neverInitialized = false;

            InitializeChildren();

            OnInitializedViewModel();
        }

        protected void InitializeChildren()
        {
            // The snapshot taken by ToArray lets hooks change Children during initialization
            // without breaking the loop; children that are already initialized are skipped.
            foreach (var child in Children.Where(c => !c.IsViewModelInitialized).ToArray())
            {
                child.InitializeViewModel();
            }
        }

        public void UninitializeViewModel()
        {
            if (!IsViewModelInitialized)
            {
                throw new InvalidOperationException("Not Initialized");
            }

            // The hook runs before the children are uninitialized, which is the reverse of
            // initialization, where the children come after the hooks.
            OnUninitializeViewModel();

            foreach (var child in Children.Where(c => c.IsViewModelInitialized).ToArray())
            {
                child.UninitializeViewModel();
                // The child stays in Children, so it keeps its link to this parent.
                if (child is ViewModel childViewModel)
                {
                    // The backing field is assigned instead of the property, so the setter's
                    // initialize and notify logic doesn't run again.
                    childViewModel._parentViewModel = this;
                }
            }

            // The parent's own loop restores this link if the uninitialization came from the
            // parent.
            _parentViewModel = null;
            IsViewModelInitialized = false;
        }

        public void ResetDirty(bool includeChildren = false)
        {
            // Captured before clearing, so that OnDirtyChanged refreshes the "*" in DisplayName.
            // Without includeChildren, a set IsChildrenDirty keeps IsDirty true even after this
            // call.
            var wasDirty = IsDirty;

            if (includeChildren)
            {
                ResetChildren();
                IsChildrenDirty = false;
            }

            IsDirty = false;

            if (wasDirty)
            {
                OnDirtyChanged();
            }
        }


        private void ResetChildren()
        {
            foreach (var child in Children)
            {
                child.ResetDirty(true);
            }
        }

        public void SetThisAndDescendantsDirty()
        {
            foreach (ViewModel viewModel in this.GetThisAndDescendants<ViewModel>())
            {
                viewModel.IsDirty = true;
            }
        }

        public IEnumerable<T> GetChildren<T>()
        {
            return Children.OfType<T>();
        }

        public T GetParentViewModel<T>()
            where T : class, IViewModel
        {
            return ParentViewModel as T;
        }

        public T GetAncestorViewModel<T>(int level = Int32.MaxValue)
            where T : class, IViewModel
        {
            return this.GetAncestor<T>(level);
        }

        /// <summary>
        /// Walks up at most level ancestors and returns the first one of type T. For example, level
        /// 1 checks only the direct parent, level 2 checks the parent and the grandparent, and
        /// level 0 always returns null.
        /// </summary>
        public T GetAncestor<T>(int level = int.MaxValue) where T : class
        {
            var currentLevel = 0;
            IViewModel current = this;

            while (currentLevel < level && ((current = current.ParentViewModel) != null))
            {
                var parent = current as T;

                if (currentLevel++ == level || parent != null)
                {
                    return parent;
                }
            }

            return null;
        }

        public IEnumerable<IViewModel> GetAncestors()
        {
            IViewModel parent = this;

            while ((parent = parent.ParentViewModel) != null)
            {
                yield return parent;
            }
        }

        public T GetThisOrAncestorViewModel<T>(int level = Int32.MaxValue)
            where T : class, IViewModel
        {
            if (this is T viewModel)
            {
                return viewModel;
            }

            return GetAncestorViewModel<T>(level);
        }

        public IEnumerable<IViewModel> GetThisAndAncestors()
        {
            IViewModel parent = this;
            yield return parent;

            while ((parent = parent.ParentViewModel) != null)
            {
                yield return parent;
            }
        }

        public IEnumerable<T> GetDescendants<T>()
            where T : class, IViewModel
        {
            foreach (var child in Children)
            {
                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (var descendant in child.GetDescendants<T>())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Yields only descendants for which filter returns false, but the search still descends
        /// through every child, whether or not that child was yielded.
        /// </summary>
        public IEnumerable<T> GetDescendants<T>(Func<T, bool> filter)
            where T : class, IViewModel
        {
            foreach (var child in Children)
            {
                if (child is T t && !filter(t))
                {
                    yield return (T)child;
                }

                foreach (var descendant in child.GetDescendants(filter))
                {
                    yield return descendant;
                }
            }
        }

        public IEnumerable<T> GetThisAndDescendants<T>()
            where T : class, IViewModel
        {
            if (this is T)
            {
                yield return this as T;
            }

            foreach (var descendant in GetDescendants<T>())
            {
                yield return descendant;
            }
        }

        public virtual bool CanRemoveChild(IViewModel viewModel)
        {
            return viewModel.CanRemove;
        }

        protected virtual void OnFirstInitializeViewModel()
        {
        }

        protected virtual void OnInitializeViewModel()
        {
        }

        protected virtual void OnInitializedViewModel()
        {
        }

        protected virtual void OnUninitializeViewModel()
        {
        }

        public virtual IInspectableObject ToInspectableObject()
        {
            return CreateInspectableObjectBuilder()
                .ToInspectableObject();
        }

        /// <summary>
        /// Name is always shown, and anything with an EditorAttribute is hidden. Otherwise only
        /// properties whose component type is declared in this assembly are kept, which excludes
        /// members inherited from the framework base classes.
        /// </summary>
        public virtual bool IsValidProperty(PropertyDescriptor property)
        {
            if (property.Name == "Name")
            {
                return true;
            }

            var hasEditorAttribute = property.Attributes.OfType<EditorAttribute>().Any();
            if (hasEditorAttribute)
            {
                return false;
            }

            return property.ComponentType.Assembly == Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// The node is marked dirty (unless the app is opening) before the change notification goes
        /// out, and bubbling and publishing come last.
        /// </summary>
        public void DirtyNotifyOfPropertyChange([CallerMemberName] string? propertyName = null, bool ignoreValidation = false)
        {
            if (!Shell.ApplicationService.IsAppOpening)
            {
                IsDirty = true;
            }
            NotifyOfPropertyChange(propertyName);
            OnViewModelChanged(ignoreValidation);
        }

        /// <summary>
        /// The same, for a property named by an expression such as () => Name.
        /// </summary>
        public void DirtyNotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property, bool ignoreValidation = false)
        {
            DirtyNotifyOfPropertyChange(property.GetMemberInfo().Name, ignoreValidation);
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Propagates only when this node is now dirty and its parent is initialized. The parent's
        /// IsChildrenDirty setter then calls its own RaiseDirtyChanged, which carries the change up
        /// the chain. Clearing dirty never propagates upward. InvalidateRequerySuggested makes WPF
        /// commands re-evaluate CanExecute.
        /// </summary>
        protected void RaiseDirtyChanged() 
        {
            NotifyOfPropertyChange(() => IsDirty);
            OnDirtyChanged();

            var parent = this.GetParentViewModel<ViewModel>();
            if (parent != null && parent.IsViewModelInitialized && !Shell.ApplicationService.IsAppOpening && IsDirty)
            {
                parent.IsChildrenDirty = true;
            }
            
            CommandManager.InvalidateRequerySuggested();
        }

        protected virtual InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The inspector gets this node's enabled state and the properties that pass
            // IsValidProperty, grouped under the General category.
            return new InspectableObjectBuilder()
                .WithEnabled(IsEnabled)
                .WithObjectProperties(this, pd => IsValidProperty(pd), true, GeneralCategory);
        }

        protected virtual void OnDirtyChanged()
        {
            if (this.IsViewModelInitialized)
            {
                 NotifyOfPropertyChange(() => DisplayName);                
            }
        }

        public override void NotifyOfPropertyChange([CallerMemberName] string? propertyName = null)
        {
            // TitleName is derived from DisplayName by default, so it is notified along with it.
            if (propertyName == "DisplayName")
            {
                base.NotifyOfPropertyChange(nameof(TitleName));
            }
            base.NotifyOfPropertyChange(propertyName);
        }

        protected virtual void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            OnViewModelChanged();
        }

        protected virtual void OnViewModelChanged()
        {
            // Each ancestor repeats this check against its own parent, so the call keeps climbing
            // as long as every parent in the chain has DescendentsNotifyWhenModified set.
            if (ParentViewModel is ViewModel vm && vm.DescendentsNotifyWhenModified)
            {
                vm.OnViewModelChanged();
            }
        }

        protected void OnViewModelChanged(bool ignoreValidation)
        {
            OnViewModelChanged();

            // Publishes after bubbling; nothing is published while the application is opening.
            if (!Shell.ApplicationService.IsAppOpening)
            {
                EventAggregator?.PublishOnCurrentThread(new ViewModelChangedEventMessage
                {
                    ViewModel = this,
                    IgnoreValidation = ignoreValidation
                });
            }
        }

        private void Children_CollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    // Every item added must be a ViewModel, because the foreach cast throws
                    // InvalidCastException otherwise.
                    foreach (ViewModel viewModel in e.NewItems)
                    {
                        viewModel.ParentViewModel = this;
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (ViewModel viewModel in e.OldItems)
                    {
                        viewModel.ParentViewModel = null;
                    }
                    break;

                // Reset carries no item lists, so every item still in the collection is given this
                // node as its parent.
                case NotifyCollectionChangedAction.Reset:
                    foreach (ViewModel viewModel in _children)
                    {
                        viewModel.ParentViewModel = this;
                    }
                    break;
            }

            OnChildrenChanged(e);

            // A change to Children marks this node dirty, and it publishes unless
            // PublishOnChildrenChanged is false; both steps are skipped while the app is opening.
            if (!Shell.ApplicationService.IsAppOpening)
            {
                IsDirty = true;

                if (PublishOnChildrenChanged)
                {
                    EventAggregator?.PublishOnCurrentThread(new ViewModelChangedEventMessage
                    {
                        ViewModel = this
                    });
                }
            }
        }
    }

    /// <summary>
    /// Published by ViewModel for property changes and child changes. IgnoreValidation is false for
    /// child-collection changes and set by the caller of DirtyNotifyOfPropertyChange.
    /// </summary>
    public sealed class ViewModelChangedEventMessage
    {
        public ViewModel ViewModel { get; set; }

        public bool IgnoreValidation { get; set; }
    }
}
