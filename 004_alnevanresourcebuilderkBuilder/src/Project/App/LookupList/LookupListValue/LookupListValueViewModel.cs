/*
 * Tree view model for one entry of a lookup list. Value is the text shown in the tree, and Label
 * is chosen from the app's culture labels through the inspector. Move Up and Move Down reorder
 * this node within the ancestor LookupListViewModel's Values children, while their enabled checks
 * read the position in that ancestor's Resource.Values list, so both orders are expected to match.
 * Remove defers to the parent's CanRemoveChild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity.data.lookup;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;

namespace alnevan.resourcebuilder.kBuilder.Project.App.LookupList.LookupListValue
{
	public class LookupListValueViewModel : ResourceViewModel<alnevan.galnelio.entity.data.lookup.LookupListValue>, ICloneableViewModel
	{
		[Browsable(false)]
		public override string Name
		{
			// Always returns null and ignores writes; the tree shows Value instead.
			get { return null;}
			set {}
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("LookupList.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		/// <summary>
		/// Hidden from the default property grid; Label is edited through the label editor built in
		/// CreateInspectableObjectBuilder.
		/// </summary>
		[Browsable(false)]
		public string Label
		{
			get { return Resource.Label; }
			set
			{
				if (Resource.Label != value)
				{
					Resource.Label = value;
					DirtyNotifyOfPropertyChange(() => Label);
				}
			}
		}

		public string Value
		{
			get { return Resource.Value; }
			set
			{
				if (Resource.Value != value)
				{
					Resource.Value = value;
					// The tree text follows the value as it is edited.
					DisplayName = value;
					DirtyNotifyOfPropertyChange(() => Value);
				}
			}
		}

		public LookupListValueViewModel(alnevan.galnelio.entity.data.lookup.LookupListValue lookupListValue) : base(lookupListValue)
		{
		}

		protected override void OnInitializeViewModel()
		{
			DisplayName = Value;

			TreeMenuItems.Add(new TreeItemMenuViewModel() 
			{ 
				Label = "Move Up",
				ExecuteAction = () => MoveUp(),
				CanExecuteAction = () => CanMoveUp()
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel() 
			{ 
				Label = "Move Down",
				ExecuteAction = () => MoveDown(),
				CanExecuteAction = () => CanMoveDown()
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () =>
				{
					return ParentViewModel.CanRemoveChild(this);
				},
				ExecuteAction = () =>
				{
					ParentViewModel.Children.Remove(this);
				}
			});

			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g =>
					g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
					{
						App.AddLabel((l) => { this.Label = l; }, true);
					}, new CultureLabelConverter()).IncludeEmpty()));
		}

		private bool CanMoveDown()
		{
			List<alnevan.galnelio.entity.data.lookup.LookupListValue> values = this.GetAncestorViewModel<LookupListViewModel>().Resource.Values;
			// The last entry cannot move down. Example: with 3 values, index 2 equals Count - 1,
			// so this returns false.
			if (values.IndexOf(Resource) == (values.Count - 1))
			{
				return false;
			}
			return true;
		}

		private bool CanMoveUp()
		{
			List<alnevan.galnelio.entity.data.lookup.LookupListValue> values = this.GetAncestorViewModel<LookupListViewModel>().Resource.Values;
			// The first entry, at index 0, cannot move up.
			if (values.IndexOf(Resource) == 0)
			{
				return false;
			}
			return true;
		}

		private void MoveUp()
		{
			LookupListViewModel valueListsViewModel = this.GetAncestorViewModel<LookupListViewModel>();
			// CanMoveUp keeps index at 1 or more here, so index - 1 is a valid target. Example:
			// the entry at 2 moves to 1.
			int index = valueListsViewModel.Values.Children.IndexOf(this);
			valueListsViewModel.Values.Children.Move(index, index - 1);
		}

		private void MoveDown()
		{
			LookupListViewModel valueListsViewModel = this.GetAncestorViewModel<LookupListViewModel>();
			// CanMoveDown keeps index below the last position, so index + 1 is still in range.
			int index = valueListsViewModel.Values.Children.IndexOf(this);
			valueListsViewModel.Values.Children.Move(index, index + 1);
		}

		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The clone wraps a new LookupListValue copied from Resource.
			return new LookupListValueViewModel(new alnevan.galnelio.entity.data.lookup.LookupListValue(Resource, false));
		}
	}
}
