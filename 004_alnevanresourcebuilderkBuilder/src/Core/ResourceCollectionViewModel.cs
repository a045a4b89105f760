/*
 * Mirrors a collection of resources as a tree of child view models and keeps the two in step. The
 * constructor wraps each existing resource through the initialization delegate while
 * _isInitializing is set, so those adds are not written back. After that, OnAdded, OnRemoved and
 * OnMoved copy changes to Children into Resources, or hand them to the optional add and remove
 * delegates. Paste rebuilds a resource from clipboard ResourceData and adds its view model. The
 * move methods reorder children only when the list is unsorted and indexable, and ProvideResources
 * exposes the children's resources merged with those of ancestors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using Caliburn.Micro;

using alnevan.galnelio.property;
using alnevan.resourcebuilder.kBuilder.Services;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public class ResourceCollectionViewModel<
        TResourceViewModel,
        TResource
    > : CollectionViewModel<
        TResourceViewModel
    >, 
        ICanMoveChild<TResourceViewModel>,
        IProvideResourcesViewModel
        where TResourceViewModel : IResourceViewModel<TResource>
    {
        /// <summary>
        /// The underlying collection
        /// </summary>
        public ICollection<TResource> Resources { get; private set; }

        /// <summary>
        /// Optional replacements for writing to Resources. When set, OnAdded and OnRemoved call
        /// these instead of touching the collection, and the add delegate also receives the child's
        /// index.
        /// </summary>
        Action<TResource, int> _addResource;
        Action<TResource> _removeResource;
        /// <summary>
        /// Kept for Paste, which wraps newly built resources with it. It is stored only after the
        /// constructor's loop, so it is still unset while existing resources are being wrapped.
        /// </summary>
        Func<TResource, TResourceViewModel> _initialization;

        /// <summary>
        /// Moving needs positional access, so it is allowed only for an unsorted collection whose
        /// Resources is an IList. OnMoved relies on that cast.
        /// </summary>
        [Browsable(false)]
        public bool IsMoveable => !IsSortedCollection &&
            Resources is IList<
                TResource
            >;

        /// <summary>
        /// OnAddedNeeded and OnRemovedNeeded report false during construction, while Children is
        /// filled from resources that Resources already holds.
        /// </summary>
        [Browsable(false)]
        protected override bool OnAddedNeeded => !_isInitializing;


        [Browsable(false)]
        protected override bool OnRemovedNeeded => !_isInitializing;

        /// <summary>
        ///creates a ResourceViewModel collection built on a IList<TResource>
        /// </summary>
        public ResourceCollectionViewModel(
            string iconSource,
            IList<TResource> resources,
            Func<TResource, TResourceViewModel> initialization,
            Func<Type, bool> canPasteType = null,
            Action<ICloneableViewModel> pasteOverride = null,
            Action<TResource, int> addResource = null,
            Action<TResource> removeResource = null) : this(iconSource, (ICollection<TResource>)resources, initialization, canPasteType, pasteOverride, addResource, removeResource)
        {
        }

        /// <summary>
        /// Starts true so the constructor's initial population is not echoed back into Resources.
        /// It is cleared as the constructor's last step.
        /// </summary>
        bool _isInitializing = true;
        /// <summary>
        /// creates a ResourceViewModel collection built on a ICollection<TResource>
        /// </summary>
        public ResourceCollectionViewModel(
            string iconSource, 
            ICollection<TResource> resources,
            Func<TResource, TResourceViewModel> initialization,
            Func<Type, bool> canPasteType = null, 
            Action<ICloneableViewModel> pasteOverride = null,
            Action<TResource, int> addResource = null,
            Action<TResource> removeResource = null) : base(iconSource, canPasteType : canPasteType, pasteOverride : pasteOverride)
        {
            Resources = resources;
            _addResource = addResource;
            _removeResource = removeResource;

            // A null result from the initialization delegate leaves that resource without a child
            // view model, though it stays in Resources.
            foreach (TResource resource in Resources)
            {
                TResourceViewModel rvm = initialization(resource);
                if ( rvm != null)
                    Children.Add(rvm as ViewModel);
            }
            _initialization = initialization;
            _isInitializing = false;
        }

        protected override void OnAdded(TResourceViewModel viewModel, int index)
        {
            // Writes back only after construction. For inherited view models it writes only when
            // IsLocal is true, so non-local inherited items show in the tree without being added
            // to this collection.
            if (!_isInitializing && (viewModel is IInheritedViewModel ivm ? ivm.IsLocal : true))
            {
                if (_addResource == null)
                {
                    // An unsorted list keeps the tree order: inserting X at index 2 into [A, B, C]
                    // gives [A, B, X, C]. Sorted collections and plain ICollections just call Add
                    // and leave ordering to the collection.
                    if (!IsSortedCollection && Resources is IList<TResource> list)
                        list.Insert(index, viewModel.Resource);
                    else
                        Resources.Add(viewModel.Resource);
                }
                else
                {
                    _addResource(viewModel.Resource, index);
                }
            }
        }

        protected override void OnRemoved(TResourceViewModel viewModel)
        {
            // Unlike OnAdded, removal is not gated by the initializing flag or by IsLocal.
            if (_removeResource != null)
                _removeResource(viewModel.Resource);
            else
                Resources.Remove(viewModel.Resource);
        }

        protected override void OnMoved(IEnumerable<TResourceViewModel> items, int oldIndex, int newIndex)
        {
            // The cast holds whenever IsMoveable allowed the move. Each item is removed at
            // oldIndex and reinserted at newIndex, e.g. oldIndex 3 and newIndex 1 turn [A, B, C,
            // D] into [A, D, B, C].
            IList<TResource> resources = (IList<TResource>)Resources;
            foreach (TResourceViewModel rvm in items)
            {
                resources.RemoveAt(oldIndex);
                resources.Insert(newIndex, rvm.Resource);
            }
        }

        protected override bool CanPaste()
        {
            if (!IsEnabled)
                return false;

            // When CanPasteType is null, the expression becomes null ?? false and this check
            // passes. When it is set, it must accept TResource itself.
            if (!CanPasteType?.Invoke(typeof(TResource)) ?? false)
                return false;

            // The clipboard data must describe a view model assignable to TResourceViewModel. The
            // concrete resource type is then checked against CanPasteType, which defaults to true
            // when no filter is given.
            ResourceViewModel.ResourceData data = IoC.Get<WindowsClipboardService>().GetData<ResourceViewModel.ResourceData>();

            if (data != null && typeof(TResourceViewModel).IsAssignableFrom(Type.GetType(data.ViewModelType)))
            {
                return CanPasteType?.Invoke(Type.GetType(data.ResourceType)) ?? true;
            }

            return false;
        }

        protected override void Paste()
        {
            ResourceViewModel.ResourceData data = IoC.Get<WindowsClipboardService>().GetData<ResourceViewModel.ResourceData>();
            XElement element = XElement.Parse(data.Definition);

            // Propertied resources are rebuilt by passing a PropertyCollection built from the XML
            // to the type's constructor. Others go through LoaderFactory.ResolveLoader for the
            // type and its CreateFromXml. Both paths are bound by reflection because the type is
            // known only at run time.
            TResource resource;
            if (!data.UsesLoader)
            {
                PropertyCollection properties = new PropertyCollection(element);
                resource = (TResource)Activator.CreateInstance(Type.GetType(data.ResourceType), properties);
            }
            else
            {
                object loader = typeof(alnevan.galnelio.loader.LoaderFactory)
                    .GetMethod("ResolveLoader")
                    .MakeGenericMethod(Type.GetType(data.ResourceType))
                    .Invoke(null, null);

                resource = (TResource)loader.GetType()
                    .GetMethod("CreateFromXml")
                    .Invoke(loader, new object[] { XElement.Parse(data.Definition) });
            }

            // With a paste override, the wrapped view model goes to the override and nothing is
            // added to this collection.
            if ( _pasteOverride != null)
            {
                _pasteOverride((ICloneableViewModel)_initialization(resource));
                return;
            }

            TResourceViewModel rvm = _initialization(resource);
            Children.Add(rvm);
            rvm.Refresh();
        }

        public bool CanMoveUp(TResourceViewModel resourceViewModel)
        {
            if (!IsMoveable)
                return false;

            // True when the item is not already first. IsMoveable gates both directions.
            return Children.IndexOf(resourceViewModel as ViewModel) > 0;
        }

        public bool CanMoveDown(TResourceViewModel resourceViewModel)
        {
            if (!IsMoveable)
                return false;

            // True unless the item is the last child.
            return Children.IndexOf( resourceViewModel as ViewModel) < Children.Count - 1;
        }

        public void MoveUp(TResourceViewModel resourceViewModel)
        {
            int index = Children.IndexOf(resourceViewModel as ViewModel);
            // Callers are expected to check CanMoveUp first, because at index 0 the target index
            // would be -1.
            Children.Move(index, index - 1);
        }

        public void MoveDown(TResourceViewModel resourceViewModel)
        {
            int index = Children.IndexOf(resourceViewModel as ViewModel);
            Children.Move(index, index + 1);
        }

        /// <summary>
        /// Contributes this collection's resources only when the requested type is exactly
        /// TResource, then merges in whatever ancestors provide. For any other type, only ancestor
        /// resources are returned.
        /// </summary>
        IEnumerable<TResource2> IProvideResourcesViewModel.ProvideResources<TResource2>()
        {
            IEnumerable<TResource2> resources = null;

            if (typeof(TResource2) == typeof(TResource))
            {
                resources = this.GetChildren<IResourceViewModel<TResource2>>()
                    .Select<IResourceViewModel<TResource2>, TResource2>(rvm => rvm.Resource);
            }

            return this.JoinAncestorProvidedResources( resources );
        }
    }
}
