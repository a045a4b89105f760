/*
 * Prompt dialog for editing a list of T view models. The given items are copied into an
 * OwnerObservableCollection. Add creates a new T, lets the optional callback set it up, attaches
 * it to the parent's Children, appends it and selects it. Remove detaches the selected item from
 * both the parent and the list. Each selection change passes the chosen item's inspectable form to
 * the inspector and refreshes CanRemove, and GetResourceItems returns the edited list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caliburn.Micro;
using Gemini.Modules.Inspector.ViewModels;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public class CollectionEditorPromptViewModel<T> : PromptViewModel where T : ViewModel, new()
	{
		private ViewModel _parent;
		private Action<T> _onItemAdded;
		private OwnerObservableCollection<T> _items;
		private string _displayMemberPath;
		private T _selectedItem;

		public InspectorViewModel Inspector { get; private set; }



		public OwnerObservableCollection<T> Items
		{
			get => _items;
		}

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

		public T SelectedItem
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

		public CollectionEditorPromptViewModel(ViewModel parent, ICollection<T> items)
		{
			_parent = parent;
			Inspector = new InspectorViewModel();
			_items = new OwnerObservableCollection<T>(items);
		}

		public CollectionEditorPromptViewModel(ViewModel parent, IEnumerable items, Action<T> onItemAdded)
		{
			_parent = parent;
			Inspector = new InspectorViewModel();
			_onItemAdded = onItemAdded;

			var newItems = new List<T>();
			// Each element is cast to T, so an element of any other type throws
			// InvalidCastException here.
			foreach (T item in items)
			{
				newItems.Add(item);
			}

			_items = new OwnerObservableCollection<T>(newItems);
		}

		public void Add()
		{
			var item = new T();
			// The callback runs before the item joins the parent or the list, so it sees the item
			// before anything else does.
			_onItemAdded?.Invoke(item);

			_parent?.Children.Add(item);
			Items.Add(item);
			SelectedItem = item;
		}

		public void Remove()
		{
			_parent?.Children.Remove(SelectedItem);
			Items.Remove(SelectedItem);
			// Clearing the selection also empties the inspector and makes CanRemove false.
			SelectedItem = null;
		}

		public IEnumerable<T> GetResourceItems()
		{
			return Items;
		}

		protected override void OnInitialize()
		{
			IsInputVisible = false;
			base.OnInitialize();
		}
	}
}
