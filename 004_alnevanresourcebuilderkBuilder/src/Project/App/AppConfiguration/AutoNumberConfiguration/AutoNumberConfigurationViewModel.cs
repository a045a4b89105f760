/*
 * Exposes auto-number settings in the property inspector. Each property calls the resource's
 * paired get and set methods, and writes, marks dirty and notifies only when the value changes.
 * Name is hidden, always reads null and ignores writes. EntityDefName is hidden from the default
 * grid and instead gets a combo box editor, added in CreateInspectableObjectBuilder, whose choices
 * come from the application's entity definition list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.autonumber;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.AutoNumberConfiguration
{
	public class AutoNumberConfigurationViewModel : ResourceViewModel<AutoNumber>, ICloneableViewModel
	{
		public override Uri IconSource => ImageSourceHelper.GetResource("AutoNumber.png");

		[Browsable(false)]
		public override string Name
		{
			get
			{
				// This node has no name of its own: reads give null and the setter discards the
				// value.
				return null;
			}
			set
			{
			}
		}

		public override bool CanOpen => false;

		[DisplayName("Allow Duplicates")]
		public bool AllowDuplicates
		{
			get
			{
				return base.Resource.AllowDuplicates();
			}
			set
			{
				if (base.Resource.AllowDuplicates() != value)
				{
					base.Resource.AllowDuplicates(value);
					DirtyNotifyOfPropertyChange("AllowDuplicates");
				}
			}
		}

		[DisplayName("Entity Definition Attribute Name")]
		public string EntityDefAttributeName
		{
			get
			{
				return base.Resource.EntityDefAttributeName();
			}
			set
			{
				if (base.Resource.EntityDefAttributeName() != value)
				{
					base.Resource.EntityDefAttributeName(value);
					DirtyNotifyOfPropertyChange("EntityDefAttributeName");
				}
			}
		}

		/// <summary>
		/// Browsable(false) hides the default editor. CreateInspectableObjectBuilder adds a combo
		/// box for this property in the general group instead.
		/// </summary>
		[Browsable(false)]
		[DisplayName("Entity Definition Name")]
		public string EntityDefName
		{
			get
			{
				return base.Resource.EntityDefName();
			}
			set
			{
				if (base.Resource.EntityDefName() != value)
				{
					base.Resource.EntityDefName(value);
					DirtyNotifyOfPropertyChange("EntityDefName");
				}
			}
		}

		[DisplayName("Starting Number")]
		public long StartingNumber
		{
			get
			{
				return base.Resource.StartingNumber();
			}
			set
			{
				// The comparison and the write both go through the resource's method pair, so
				// repeating the current number does not mark the project dirty.
				if (base.Resource.StartingNumber() != value)
				{
					base.Resource.StartingNumber(value);
					DirtyNotifyOfPropertyChange("StartingNumber");
				}
			}
		}

		public AutoNumberType Type
		{
			get
			{
				return base.Resource.Type();
			}
			set
			{
				if (base.Resource.Type() != value)
				{
					base.Resource.Type(value);
					DirtyNotifyOfPropertyChange("Type");
				}
			}
		}

		public long Width
		{
			get
			{
				return base.Resource.Width();
			}
			set
			{
				if (base.Resource.Width() != value)
				{
					base.Resource.Width(value);
					DirtyNotifyOfPropertyChange("Width");
				}
			}
		}

		public AutoNumberConfigurationViewModel(AutoNumber autoNumber)
			: base(autoNumber)
		{
		}

		protected override void OnInitializedViewModel()
		{
			// The Remove item asks the parent whether this child may be removed, and removes it
			// from the parent's Children when run.
			TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});
			base.OnInitializedViewModel();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// The choices are passed as a lambda over App.EntityDefList, so the list is read
			// whenever the editor invokes it rather than copied here.
			return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, (CollapsibleGroupBuilder g) => g.WithEditor<AutoNumberConfigurationViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this, (AutoNumberConfigurationViewModel a) => a.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(base.App, () => App.EntityDefList, null)));
		}

		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// Wraps a new AutoNumber constructed from the current resource in a fresh view model.
			return new AutoNumberConfigurationViewModel(new AutoNumber(base.Resource, false));
		}
	}
}
