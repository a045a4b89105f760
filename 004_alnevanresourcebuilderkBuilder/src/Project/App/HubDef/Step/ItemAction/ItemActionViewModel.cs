/*
 * Wraps a hub-definition ItemAction resource for the project tree and the property inspector.
 * Name, Actors, DenyActors and Label read and write straight through to the resource, and they
 * mark the model dirty only when a value changes. The two optional conditions, EnabledWhen and
 * VisibleWhen, are each held in three places: a backing field, the Children collection and the
 * resource. Their setters keep all three in step and requery the matching "Add" menu item. The
 * constructor builds the menu before it wraps any existing conditions, and OnChildrenChanged turns
 * a removed condition child back into a cleared property.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.ItemAction
{
	public abstract class ItemActionViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.ItemAction>
	{
		#region Property Accessors

		public override string Name
		{
			get { return Resource.Name (); }
			set
			{
				// Unchanged writes return without marking dirty, and an invalid name throws before
				// the resource is touched.
				if (Resource.Name () != value)
				{
					if (!Shell.ApplicationService.IsValidName (value))
						throw new Exception ("Invalid Name");

					Resource.Name (value);
					// DisplayName follows the name so the tree label matches the resource.
					DisplayName = value;
					DirtyNotifyOfPropertyChange (nameof (Name));
				}
			}
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource ("ItemAction.png"); }
		}

		[Browsable (false)]
		public string Actors
		{
			get { return Resource.Actors (); }
			set
			{
				if (Resource.Actors () != value)
				{
					Resource.Actors (value);
					DirtyNotifyOfPropertyChange (nameof (Actors));
				}
			}
		}

		[Browsable (false), DisplayName ("Deny Actors")]
		public string DenyActors
		{
			get { return Resource.DenyActors (); }
			set
			{
				if (Resource.DenyActors () != value)
				{
					Resource.DenyActors (value);
					DirtyNotifyOfPropertyChange (nameof (DenyActors));
				}
			}
		}

		[Browsable (false)]
		public string Label
		{
			get { return Resource.Label (); }
			set
			{
				if (Resource.Label () != value)
				{
					Resource.Label (value);
					DirtyNotifyOfPropertyChange (nameof (Label));
				}
			}
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _visibleWhen;
		public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> VisibleWhen
		{
			get => _visibleWhen;
			set
			{
				// Assigning the same instance again would otherwise add a duplicate child and mark
				// the model dirty for nothing.
				if (ReferenceEquals (_visibleWhen, value))
					return;

				// If removing the old child raises OnChildrenChanged, that handler sets this
				// property to null, which clears the field before this call stores the new value.
				if (_visibleWhen != null)
					Children.Remove (_visibleWhen);

				if (value != null)
				{
					Children.Add (value);
					Sort ();

					// Selection jumps to the new condition only for user edits, so loading a
					// project does not move the tree selection.
					if (!Shell.ApplicationService.IsAppOpening)
						value.TreeIsSelected = true;
				}

				_visibleWhen = value;
				// A null value clears the condition on the resource as well.
				Resource.VisibleWhen (value?.Resource);
				DirtyNotifyOfPropertyChange (nameof (VisibleWhen));

				// First throws if no menu item has this name, which is why the constructor adds
				// the menu items before it assigns either condition; the m?.Name check skips the
				// null entry.
				TreeMenuItems.First (m => m?.Name == nameof (VisibleWhen)).RequeryCanExecute ();
			}
		}

		IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _enabledWhen;
		public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> EnabledWhen
		{
			get => _enabledWhen;
			set
			{
				if (ReferenceEquals (_enabledWhen, value))
					return;

				if (_enabledWhen != null)
					Children.Remove (_enabledWhen);

				if (value != null)
				{
					Children.Add (value);
					Sort ();

					if (!Shell.ApplicationService.IsAppOpening)
						value.TreeIsSelected = true;
				}

				_enabledWhen = value;
				Resource.EnabledWhen (value?.Resource);
				DirtyNotifyOfPropertyChange (nameof (EnabledWhen));

				TreeMenuItems.First (m => m?.Name == nameof (EnabledWhen)).RequeryCanExecute ();
			}
		}

		#endregion

		#region Constructors

		public ItemActionViewModel (alnevan.galnelio.hub.definition.ItemAction itemAction)
			: base (itemAction)
		{
			// Each Add item can execute only while its condition is null, so an action holds at
			// most one condition of each kind.
			TreeMenuItems.Add (new TreeItemMenuViewModel
			{
				Name = nameof (EnabledWhen),
				Label = "Add Enabled When",
				CanExecuteAction = () => EnabledWhen == null,
				ExecuteAction = AddEnabledWhen
			});
			TreeMenuItems.Add (new TreeItemMenuViewModel
			{
				Name = nameof (VisibleWhen),
				Label = "Add Visible When",
				CanExecuteAction = () => VisibleWhen == null,
				ExecuteAction = AddVisibleWhen
			});

			// The null entry sits between the add items and Remove; name lookups step over it with
			// m?.Name.
			TreeMenuItems.Add ( null );
			TreeMenuItems.Add (new TreeItemMenuViewModel
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild (this),
				ExecuteAction = () => ParentViewModel.Children.Remove (this)
			});

			// If the registry returns null, the setter returns early because the field is already
			// null, so the resource keeps its condition but no child shows it.
			if (Resource.EnabledWhen () != null)
			{
				EnabledWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create (Resource.EnabledWhen ());

				if (EnabledWhen != null)
					EnabledWhen.DisplayName = "Enabled When";
			}

			if (Resource.VisibleWhen () != null)
			{
				VisibleWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create (Resource.VisibleWhen ());

				if (VisibleWhen != null)
					VisibleWhen.DisplayName = "Visible When";
			}
		}

		#endregion

		#region ViewModel Overrides

		protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel ();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel ();
		}

		/// <summary>
		/// Only Remove actions are handled. For example, when the Remove menu item of a condition
		/// child takes it out of Children, the matching property is set to null, which also clears
		/// the resource's condition.
		/// </summary>
		protected override void OnChildrenChanged (NotifyCollectionChangedEventArgs e)
		{
			// remove bound children
			if (e.Action == NotifyCollectionChangedAction.Remove)
				foreach (var oldItem in e.OldItems)
				{
					if (oldItem == EnabledWhen)
						EnabledWhen = null;
					else if (oldItem == VisibleWhen)
						VisibleWhen = null;
				}

			base.OnChildrenChanged (e);
		}

		#endregion

		#region Helpers

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// Actors and DenyActors both pick from the hub definition's actor list and differ only
			// in the resource string passed as the third argument.
			var hubDef = GetAncestorViewModel<HubDefViewModel> ();

			return base.CreateInspectableObjectBuilder ()
				 .WithCollapsibleGroup (GeneralCategory, g => g
						.WithEditor (this, a => a.Actors, new CheckComboBoxEditorViewModel (hubDef, () => hubDef.ActorList, Resources.Everyone))
						.WithEditor (this, a => a.DenyActors, new CheckComboBoxEditorViewModel (hubDef, () => hubDef.ActorList, Resources.None))
						.WithEditor (this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>> (App, App, () => App.LabelList, () =>
						{
							// The callback writes the newly added label into Label, which goes
							// through the setter and marks the model dirty.
							App.AddLabel (l => Label = l, true);
						}, new CultureLabelConverter ()))
					);
		}

		/// <summary>
		/// The code reads prompt.Accepted as soon as ShowInput returns, and a declined prompt
		/// leaves EnabledWhen unchanged. The cast throws if the chosen type does not create a
		/// condition view model.
		/// </summary>
		void AddEnabledWhen()
		{
			var prompt = new ConditionPromptViewModel (this);

			Shell.ShowInput ("New Condition",
				"Select a new condition:",
				"The condition type is required.",
				validation: null,
				promptViewModel: prompt);

			if (prompt.Accepted)
			{
				var value = ( IResourceViewModel<alnevan.galnelio.hub.condition.Condition> ) prompt.SelectedType.Create ();

				value.DisplayName = "Enabled When";
				EnabledWhen = value;
			}
		}

		/// <summary>
		/// Follows the same steps as AddEnabledWhen, but for VisibleWhen.
		/// </summary>
		void AddVisibleWhen()
		{
			var prompt = new ConditionPromptViewModel (this);

			Shell.ShowInput ("New Condition",
				"Select a new condition:",
				"The condition type is required.",
				validation: null,
				promptViewModel: prompt);

			if (prompt.Accepted)
			{
				var value = ( IResourceViewModel<alnevan.galnelio.hub.condition.Condition> ) prompt.SelectedType.Create ();

				value.DisplayName = "Visible When";
				VisibleWhen = value;
			}
		}

		#endregion

		#region Static Helpers

		/// <summary>
		/// Returns whatever the registry's Create builds for this resource, typed as the base
		/// class.
		/// </summary>
		public static ItemActionViewModel OnNewItemAction (alnevan.galnelio.hub.definition.ItemAction itemAction)
		{
			return ResourceRegistry<ItemActionViewModel, alnevan.galnelio.hub.definition.ItemAction>.Create (itemAction);
		}

		#endregion
	}
}
