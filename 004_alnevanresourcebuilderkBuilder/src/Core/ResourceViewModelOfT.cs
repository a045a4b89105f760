/*
 * Serves as the generic base for tree items bound to one resource of type TResource. The
 * constructor stores the resource and prepares it when it implements IBuild, and on first
 * initialization the item adds Open and Copy context menu entries. Moving is delegated to a parent
 * that implements ICanMoveChild. This happens either through the MoveUp/MoveDown methods or
 * through Alt+Up/Alt+Down shortcuts, which OnSelectionChanged registers while the item is selected
 * and OnGesture dispatches by reflection. Copy writes a ResourceData record from either the
 * resource's Propertied definition or its loader's XML, the same split that CanCopy checks.
 */
using Caliburn.Micro;

using Gemini.Framework.Services;

using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Services;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Base class for all non localized, non container ViewModels.
    ///  Contains all of the basic/shared information to
    ///  bind ViewModels to Resources inheriting from Resource<TResource>,
    ///  and ResourceViewModel.
    /// </summary>
    /// <typeparam name="TResource">The type of Resource being viewed/modified.</typeparam>
    
    public abstract class ResourceViewModel<
        TResource
    > : ResourceViewModel,
        IResourceViewModel<
            TResource
        >
    {
        private IAppResourcesViewModel _appResources;

        /// <summary>
        /// Resolves lazily to itself or to the nearest IAppResourcesViewModel ancestor. A null
        /// result is not cached and is looked up again next time.
        /// </summary>
        protected IAppResourcesViewModel AppResources
        {
            get
            {
                if (_appResources == null)
                {
                    _appResources = this as IAppResourcesViewModel;
                    if (_appResources == null)
                        _appResources = this.GetAncestorViewModel<IAppResourcesViewModel>(int.MaxValue);
                }

                return _appResources;
            }
        }
       
        private bool _canCopy = true;
        /// <summary>
        /// Copying needs an ICloneableViewModel and a resource that Copy can serialize. Propertied
        /// resources always qualify, while others need LoaderFactory.ResolveLoader for their
        /// runtime type to return a loader, and an exception there counts as not copyable. The
        /// setter raises a change notification only when the flag actually changes.
        /// </summary>
        protected bool CanCopy
        {
            get
            {               
                if (!_canCopy || !(this is ICloneableViewModel))
                    return false;

                if (Resource is Propertied)
                    return true;

                var resolveLoader = typeof(LoaderFactory).GetMethod("ResolveLoader").MakeGenericMethod(Resource.GetType());

                try
                {
                    if (resolveLoader.Invoke(null, null) == null)
                        return false;
                }
                catch
                {
                    return false;
                }

                
                return true;
            }
            set
            {
                if (_canCopy != value)
                {
                    _canCopy = value;
                    DirtyNotifyOfPropertyChange(nameof(CanCopy));
                }
            }
        }

        /// <summary>
        /// Shared by all items with the same TResource, because static members exist per closed
        /// generic type. The display strings "MoveUp" and "MoveDown" are what OnGesture switches
        /// on.
        /// </summary>
        public static List<KeyGesture> Gestures { get; } 

        static ResourceViewModel()
        {
            Gestures = new List<KeyGesture>();

            Gestures.Add(new KeyGesture(Key.Up, ModifierKeys.Alt, "MoveUp"));
            Gestures.Add(new KeyGesture(Key.Down, ModifierKeys.Alt, "MoveDown"));
        }
        
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
            }
        }

        [Browsable(false)]
        public new TResource Resource
        {
            // Casts the stored object back to TResource. The setter stores through the base
            // property, so the generic and non-generic views always hold the same object.
            get => (TResource)base.Resource;
            protected set => base.Resource = value;
        }


        public ResourceViewModel(TResource resource)
        {
            // A resource is required, and IBuild resources are prepared as soon as they are
            // wrapped.
            if (resource == null)
                throw new ArgumentNullException(nameof(resource));

            Resource = resource;

            if (Resource is IBuild cbr)
                cbr.Prepare();
        }

        /// <summary>
        /// Each move method looks up the direct parent as an ICanMoveChild of
        /// IResourceViewModel&lt;TResource&gt;. Without such a parent, the queries return false and
        /// the moves do nothing.
        /// </summary>
        public bool CanMove()
        {
            ICanMoveChild<IResourceViewModel<TResource>> parent = this.GetParentViewModel<
                ICanMoveChild<IResourceViewModel<TResource>>
            >();
            return parent?.IsMoveable ?? false;
        }

        public bool CanMoveDown()
        {
            ICanMoveChild<IResourceViewModel<TResource>> parent = this.GetParentViewModel<
                ICanMoveChild<IResourceViewModel<TResource>>
            >();
            return parent?.CanMoveDown(this) ?? false;
        }

        public bool CanMoveUp()
        {
            ICanMoveChild<IResourceViewModel<TResource>> parent = this.GetParentViewModel<
                ICanMoveChild<IResourceViewModel<TResource>>
            >();
            return parent?.CanMoveUp(this) ?? false;
        }

        public void MoveUp()
        {
            ICanMoveChild<IResourceViewModel<TResource>> parent = this.GetParentViewModel<
                ICanMoveChild<IResourceViewModel<TResource>>
            >();
            parent?.MoveUp(this);
        }

        public void MoveDown()
        {
            ICanMoveChild<IResourceViewModel<TResource>> parent = this.GetParentViewModel<
                ICanMoveChild<IResourceViewModel<TResource>>
            >();
            parent?.MoveDown(this);
        }
        protected override void OnFirstInitializeViewModel()
        {
            if (CanOpen)
            {
                // Open is offered only if CanOpen is true at first initialization, and a null
                // entry follows it. Copy is always added, and whether it can run is decided by
                // CanCopy when the menu asks.
                TreeMenuItems.Add( new TreeItemMenuViewModel
                {
                    Name = "Open",
                    Label = "Open",
                    CanExecuteAction = () => { return CanOpen; },
                    ExecuteAction = Open
                });
                TreeMenuItems.Add(null);
            }
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Copy",
                Label = "Copy",
                CanExecuteAction = () => { return CanCopy; },
                ExecuteAction = Copy,
                IgnoreIsEnabled = true
            });
           


            base.OnFirstInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void OnSelectionChanged()
        {

            base.OnSelectionChanged();

            // Shortcuts apply only inside a parent collection that is not sorted.
            if (!(this.ParentViewModel is ICollectionViewModel collection) || collection.IsSortedCollection)
                return;

            // The parent's first generic argument is taken as its child view model type, and this
            // item must be of that type. For example, a parent
            // ResourceCollectionViewModel<FooViewModel, Foo> gives FooViewModel.
            string parentTypeName = this.ParentViewModel.GetType().GetGenericTypeDefinition().Name;
            Type[] parentTypeArgs = this.ParentViewModel.GetType().GetGenericArguments();
            Type childtype = parentTypeArgs[0];

            if (!childtype.IsAssignableFrom(this.GetType()))
                return;

            // The parent must accept moves of that child type. On the UI thread, each gesture is
            // bound to this item while it is selected in the tree and unbound otherwise, so the
            // shortcut follows the selection.
            if (typeof(ICanMoveChild<>).MakeGenericType(childtype).IsAssignableFrom(this.ParentViewModel.GetType()))
            {
                IInputManager im = IoC.Get<IInputManager>();
                Execute.OnUIThread(() =>
                {
                    foreach (KeyGesture gesture in Gestures)
                    {
                        if (TreeIsSelected)
                            im.SetShortcut(gesture, new TreeItemMenuViewModel
                            {
                                ExecuteAction = () =>
                                {
                                    OnGesture(gesture);
                                }
                            });
                        else
                        {
                            im.RemoveShortcut(gesture);
                        }
                    }
                });
            }
        }

        protected virtual void OnGesture(KeyGesture gesture)
        {
            // Reflection is used because the parent's child type is known only at run time. Each
            // move is attempted only when the matching Can method returns true, and other display
            // strings are ignored.
            Type parentType = this.ParentViewModel.GetType();
            object[] args = new object[] { this };
            switch (gesture.DisplayString)
            {
                case "MoveUp":
                    if ((bool)parentType.GetMethod("CanMoveUp", BindingFlags.Instance | BindingFlags.Public).Invoke(this.ParentViewModel, args))
                    {
                        parentType.GetMethod("MoveUp", BindingFlags.Instance | BindingFlags.Public).Invoke(this.ParentViewModel, args);
                    }
                    return;
                case "MoveDown":
                    if ((bool)parentType.GetMethod("CanMoveDown", BindingFlags.Instance | BindingFlags.Public).Invoke(this.ParentViewModel, args))
                    {
                        parentType.GetMethod("MoveDown", BindingFlags.Instance | BindingFlags.Public).Invoke(this.ParentViewModel, args);
                    }
                    break;
                default:
                    return;
            }
        }

        #region Copy/Paste implementation
        protected virtual void Copy()
        {
            // Propertied resources are copied using their Definition. The XML string is also
            // passed as the second argument of SetData.
            if (Resource is Propertied prop)
            {
                string xml = prop.Definition;

                IoC.Get<WindowsClipboardService>().SetData(new ResourceData
                {
                    ResourceType = Resource.GetType().AssemblyQualifiedName,
                    ViewModelType = GetType().AssemblyQualifiedName,
                    Definition = xml
                }, xml, true);

                return;
            }
            // Other resources are serialized by their loader's CreateXml overload for the runtime
            // type. Without a loader, nothing is copied. UsesLoader tells Paste to rebuild the
            // resource through the loader.
            var resolveLoader = typeof(LoaderFactory).GetMethod("ResolveLoader").MakeGenericMethod(Resource.GetType());
            object loader = resolveLoader.Invoke(null, null);
            if (loader == null)
                return;

            string def = ((XElement)loader.GetType().GetMethod("CreateXml", new Type[] { Resource.GetType() }).Invoke(loader, new object[] { Resource })).ToString();

            IoC.Get<WindowsClipboardService>().SetData(new ResourceData
            {
                ResourceType = Resource.GetType().AssemblyQualifiedName,
                ViewModelType = GetType().AssemblyQualifiedName,
                Definition = def,
                UsesLoader = true
            }, def, true);
        }
        #endregion
    }
}
