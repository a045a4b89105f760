/*
 * Prompt dialog for editing a list of plain T objects, each wrapped in a DynamicViewModel<T>.
 * Wrappers go into both Items and the parent's Children, for existing objects in the constructor
 * and for new ones in Add. Remove detaches the selected wrapper, and TryClose detaches every
 * wrapper from the parent before closing. Selecting a wrapper hands its inspectable form to the
 * inspector, and GetResourceItems unwraps the current list back to T objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gemini.Modules.Inspector.ViewModels;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public class DynamicCollectionEditorPromptViewModel<T> : PromptViewModel where T : new()
    {
        private ViewModel _parent;
        private string _displayMemberPath;
        private DynamicViewModel<T> _selectedItem;

        public InspectorViewModel Inspector { get; private set; }

        public string DisplayMemberPath
        {
            get => _displayMemberPath;
            set
            {
                if (_displayMemberPath != value)
                {
                    _displayMemberPath = value;
                    NotifyOfPropertyChange(nameof(DisplayMemberPath));
                }
            }
        }

        public DynamicViewModel<T> SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                Inspector.SelectedObject = value?.ToInspectableObject();
                NotifyOfPropertyChange(nameof(SelectedItem));
                NotifyOfPropertyChange(nameof(CanRemove));
            }
        }

        public bool CanRemove => SelectedItem != null;

        public OwnerObservableCollection<DynamicViewModel<T>> Items { get; } =
            new OwnerObservableCollection<DynamicViewModel<T>>();

        public DynamicCollectionEditorPromptViewModel(ViewModel parent, IEnumerable items)
        {
            _parent = parent;
            Inspector = new InspectorViewModel();
            // Items are shown by the wrapper's DisplayName unless the caller changes this path.
            DisplayMemberPath = "DisplayName";

            foreach (var item in items)
            {
                // Every element must be a T; any other element throws InvalidCastException at this
                // cast.
                var itemViewModel = new DynamicViewModel<T>((T)item);

                itemViewModel.TreeIsVisible = false;
                // Existing objects start clean, so only later edits mark them dirty; Add does not
                // clear this flag on new wrappers.
                itemViewModel.IsDirty = false;

                // _parent must not be null, because this constructor, Add, Remove and TryClose all
                // dereference it.
                _parent.Children.Add(itemViewModel);
                Items.Add(itemViewModel);
            }
        }

        public void Add()
        {
            var itemViewModel = new DynamicViewModel<T>(new T());

            itemViewModel.TreeIsVisible = false;

            _parent.Children.Add(itemViewModel);
            Items.Add(itemViewModel);
        }

        public void Remove()
        {
            _parent.Children.Remove(SelectedItem);
            Items.Remove(SelectedItem);
            SelectedItem = null;
        }

        public IEnumerable<T> GetResourceItems()
        {
            return Items.Select(i=>i.Resource);
        }

        protected override void OnInitialize()
        {
            IsInputVisible = false;
            base.OnInitialize();
        }

        public override void TryClose(bool? dialogResult = null)
        {
            // Wrappers leave the parent's Children on close, but Items keeps them, so
            // GetResourceItems still returns the edited objects afterwards.
            foreach (var item in Items)
            {
                _parent.Children.Remove(item);
            }

            base.TryClose(dialogResult);
        }
    }
}
