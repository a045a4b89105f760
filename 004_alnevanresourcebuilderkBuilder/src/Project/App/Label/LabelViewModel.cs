/*
 * Tree view model for one label. A top-level label belongs to the default culture and owns one
 * hidden child LabelViewModel for each other culture; each child wraps that culture's Label under
 * the same key. Renaming the default-culture label removes and re-adds its Resource in the parent
 * collection, then moves each child's entry to the new key in its culture's Labels. When children
 * are removed, OnChildrenChanged drops their entries from the culture dictionaries. The inspector
 * shows one value editor for this label and one for each child culture.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.culture;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Label
{

	public class LabelViewModel : ResourceViewModel<alnevan.galnelio.culture.Label>, ICloneableViewModel
	{
		/// <summary>
		/// Set from Resource.Key in the constructor and again in OnInitializeViewModel; the Key
		/// setter does not update it.
		/// </summary>
		public string _originalKey;
		[Browsable(false)]
		public string CultureName { get; private set; }

		[Browsable(false)]
		public override string Name
		{
			// Always returns null and ignores writes; labels are identified by Key instead.
			get { return null; }
			set { }
		}

		public string Key
		{
			get { return Resource.Key; }
			set
			{
				// Null or empty keys are rejected; spaces then become underscores, so "Page title"
				// is stored as "Page_title". The comparison below uses the replaced value, so
				// typing "a b" over an existing "a_b" changes nothing.
				if (string.IsNullOrEmpty(value))
				{
					throw new Exception("Invalid Key");
				}

				value = value.Replace(' ', '_');

				if (Resource.Key != value)
				{
					// The full rename runs only for an already-keyed default-culture label; other
					// labels just take the new key.
					if (CultureName == AppViewModel.DefaultCultureName && !string.IsNullOrEmpty(Resource.Key))
					{
						ICollection<alnevan.galnelio.culture.Label> labelsCollection = this.GetParentViewModel<ResourceCollectionViewModel<LabelViewModel, alnevan.galnelio.culture.Label>>().Resources;

						// The duplicate check comes before any change, so a rejected key leaves
						// the collection and every culture dictionary as they were.
						if (labelsCollection.Any(l => l.Key == value))
						{
							throw new Exception("Duplicate Key");
						}

						// Instead of directly setting Key value need to remove label from dictionary and assign its resource back to dictionary
						labelsCollection.Remove(Resource);

						Resource.Key = value;
						labelsCollection.Add(Resource);

						// For each child, its old entry is removed while cultureLabel.Key still
						// holds the old key; then the key is changed and the entry is re-added
						// under the new one.
						foreach (LabelViewModel cultureLabel in GetChildren<LabelViewModel>())
						{
							CultureViewModel culture = App.Cultures.FirstOrDefault(c => c.Name == cultureLabel.CultureName);
							culture.Resource.Labels.Remove(cultureLabel.Key);
							cultureLabel.Key = value;
							culture.Resource.Labels.Add(value, cultureLabel.Resource);
						}
					}
					else
					{
						Resource.Key = value;
					}
					Resource.Key = value;
					// The tree text follows the key, and the change is reported through
					// DirtyNotifyOfPropertyChange.
					DisplayName = value;
					DirtyNotifyOfPropertyChange(() => Key);
				}
			}
		}

		[Browsable(false)]
		public string Value
		{
			get { return Resource.Value; }
			set
			{
				if (Resource.Value != value)
				{
					Resource.Value = value;
					DirtyNotifyOfPropertyChange(() => Value);
				}
			}
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("Label.png"); }
		}

		public LabelViewModel(alnevan.galnelio.culture.Label label) : base(label)
		{
			// A null value is replaced with an empty string, so Value comparisons and editors get
			// a string.
			if (label.Value == null)
				label.Value = string.Empty;

			_originalKey = Resource.Key;
		}

		/// <summary>
		/// Adds an empty label with this key to the newly added culture's Labels, plus a hidden
		/// child that edits it.
		/// </summary>
		public void OnCultureAdded(CultureViewModel culture)
		{
			alnevan.galnelio.culture.Label label = new alnevan.galnelio.culture.Label() { Key = this.Key };
			culture.Resource.Labels.Add(this.Key, label);
			LabelViewModel child = new LabelViewModel(label);
			child.CultureName = culture.Name;
			child.TreeIsVisible = false;
			Children.Add(child);
		}

		public override void Refresh()
		{
			DisplayName = Key;
			base.Refresh();
		}

		protected override void OnInitializeViewModel()
		{
			DisplayName = Key;

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
				ExecuteAction = () => RemoveLabel()
			});

			// A label with no LabelViewModel ancestor is a top-level default-culture label. Only
			// these build culture children, so child labels never get children of their own. First
			// throws if no culture has the default code.
			if (GetParentViewModel<LabelViewModel>() == null)
			{
				CultureName = App.Cultures.First(cvm => cvm.Code == AppViewModel.DefaultCultureCode).Name;
				AddOtherCultureLabels();
				_originalKey = Key;
				base.OnInitializeViewModel();
			}
			else
			{
				_originalKey = Key;
				base.OnInitializeViewModel();
			}
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// With no key yet, only the base inspector is built. Otherwise the "Value" group holds
			// a spell-checked editor for this label and one editor for each child, each named by
			// culture.
			if (string.IsNullOrEmpty(Key))
			{
				return base.CreateInspectableObjectBuilder();
			}
			else
			{
				IEnumerable<LabelViewModel> labels = GetChildren<LabelViewModel>();
				var builder = base.CreateInspectableObjectBuilder()
					.WithCollapsibleGroup("Value", g =>
				{
					g.WithEditor(this, l => l.Value,
						new NamedTextBoxEditorViewModel<string>(CultureName).EnableSpellCheck());
					foreach (LabelViewModel label in labels)
					{
						g.WithEditor(label, l => l.Value, new NamedTextBoxEditorViewModel<string>(label.CultureName));
					}

					return g;
				});
				return builder;
			}

		}

		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
		{
			// Removed children take their culture dictionary entries with them. The ?. skips a
			// child whose culture no longer exists.
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (LabelViewModel label in e.OldItems.OfType<LabelViewModel>())
				{
					App.Cultures.FirstOrDefault(c => c.Name == label.CultureName)?.Resource.Labels.Remove(label.Resource.Key);
				}
			}
			base.OnChildrenChanged(e);
		}

		private void RemoveLabel()
		{
			// ToArray takes a snapshot, because the removals below change the tree being walked.
			// Children are removed from this node, which drops their culture entries through
			// OnChildrenChanged, and this node is removed from its parent.
			foreach (LabelViewModel label in this.GetThisAndDescendants<LabelViewModel>().ToArray())
			{
				if (label == this)
				{
					ParentViewModel.Children.Remove(this);
				}
				else
				{
					Children.Remove(label);
				}
			}
		}

		/// <summary>
		/// Reuses a label already in a culture's dictionary under this key, such as one loaded with
		/// the project, and creates an empty one only when none exists.
		/// </summary>
		private void AddOtherCultureLabels()
		{
			if (Key == null)
				return;

			foreach (CultureViewModel cultureViewModel in App.Cultures.Where(cvm => cvm.Code != AppViewModel.DefaultCultureCode))
			{
				alnevan.galnelio.culture.Label label;

				if (!cultureViewModel.Resource.Labels.TryGetValue(Key, out label))
				{
					label = new alnevan.galnelio.culture.Label() { Key = Key };
					cultureViewModel.Resource.Labels.Add(Key, label);
				}

				LabelViewModel child = new LabelViewModel(label);
				child.CultureName = cultureViewModel.Name;
				child.TreeIsVisible = false;
				Children.Add(child);
			}
		}

		/// <summary>
		/// The clone wraps a copy of Resource. Its culture children are built when it initializes
		/// as a top-level label.
		/// </summary>
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			return new LabelViewModel(new alnevan.galnelio.culture.Label(Resource));
		}
	}
}
