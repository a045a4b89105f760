/*
 * Declares the contract each item of the editor tree meets. Through Caliburn.Micro's
 * INotifyPropertyChangedEx it can raise property changes for the UI. Through ToInspectableObject
 * it hands an object to Gemini's inspector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// An item of the editor tree (see ViewModel): its children, its parent and the walks over
    /// them, its dirty and initialized state and its inspector object.
    /// </summary>
    public interface IViewModel : Caliburn.Micro.INotifyPropertyChangedEx
    {
        string Name { get; set; }

        string DisplayName { get; set; }

        /// <summary>
        /// Children is an OwnerObservableCollection of IViewModel, so every child is held through
        /// the base interface.
        /// </summary>
        OwnerObservableCollection<IViewModel> Children { get; }

        IViewModel ParentViewModel { get; }

        bool IsViewModelInitialized { get; }

        bool IsDirty { get; set; }

        bool IsEnabled { get; set; }

        bool CanRemove { get; set; }

        void InitializeViewModel();

        void UninitializeViewModel();

        void ResetDirty(bool includeChildren = false);

        IEnumerable<T> GetChildren<T>();

        /// <summary>
        /// GetParentViewModel and the other ViewModel walks require T to be an IViewModel.
        /// </summary>
        T GetParentViewModel<T>() where T : class, IViewModel;

        T GetAncestorViewModel<T>(int level = int.MaxValue) where T : class, IViewModel;

        /// <summary>
        /// GetAncestor only requires T to be a reference type, so T can be an interface that
        /// IViewModel does not derive from.
        /// </summary>
        T GetAncestor<T>(int level = int.MaxValue) where T : class;

        IEnumerable<IViewModel> GetAncestors();

        T GetThisOrAncestorViewModel<T>(int level = int.MaxValue) where T : class, IViewModel;

        IEnumerable<IViewModel> GetThisAndAncestors();

        IEnumerable<T> GetDescendants<T>() where T : class, IViewModel;

        /// <summary>
        /// This overload takes a predicate on T to filter the descendants it returns.
        /// </summary>
        IEnumerable<T> GetDescendants<T>(Func<T, bool> filter) where T : class, IViewModel;

        IEnumerable<T> GetThisAndDescendants<T>() where T : class, IViewModel;

        bool CanRemoveChild(IViewModel viewModel);

        IInspectableObject ToInspectableObject();
    }
}
