/*
 * Edits one data tag. Its name is checked by the application's name rule, and its three flags are
 * converted between nullable bools and the resource's boolean type through BooleanTypeHelper.
 * Label and CultureLabelKey are linked: a bracketed label fills an empty key, and a key fills an
 * empty label with its bracketed form. Both are hidden from the default grid and get custom
 * editors that can also create a new label. A child collection holds the tag's attribute group
 * references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.appresource;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag
{
	public class DataTagViewModel : ResourceViewModel<alnevan.galnelio.ui.DataTag>
	{
		public override string Name
		{
			get
			{
				return base.Resource.Name;
			}
			set
			{
				string text = base.Resource.Name;
				if (text != value)
				{
					// Validation runs only on a change. An invalid name throws before the resource
					// or DisplayName is touched.
					if (!Core.ViewModel.Shell.ApplicationService.IsValidName(value))
					{
						throw new Exception("Invalid Name");
					}
					base.Resource.Name = value;
					DisplayName = value;
					DirtyNotifyOfPropertyChange("Name");
				}
			}
		}

		public override Uri IconSource => ImageSourceHelper.GetResource("DataTag.png");

		public override bool CanOpen => false;

		[Browsable(false)]
		public string Label
		{
			get
			{
				return base.Resource.Label;
			}
			set
			{
				if (base.Resource.Label != value)
				{
					base.Resource.Label = value;
					// A label in brackets fills the key when no key is set. For example, "[Title]"
					// sets CultureLabelKey to "Title". That setter then sees a non-empty Label and
					// does not write back, so the two setters do not loop.
					if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(CultureLabelKey) && value.StartsWith("[") && value.EndsWith("]"))
					{
						CultureLabelKey = value.Substring(1, value.Length - 2);
					}
					DirtyNotifyOfPropertyChange("Label");
				}
			}
		}

		[DisplayName("Is Visible")]
		public bool? IsVisible
		{
			get
			{
				return BooleanTypeHelper.ToNullableBoolean(base.Resource.IsVisible);
			}
			set
			{
				// The comparison uses the converted value, so setting the same state again is not
				// counted as a change.
				if (base.Resource.IsVisible != BooleanTypeHelper.ToBooleanType(value))
				{
					base.Resource.IsVisible = BooleanTypeHelper.ToBooleanType(value);
					DirtyNotifyOfPropertyChange("IsVisible");
				}
			}
		}

		[DisplayName("Is Required")]
		public bool? IsRequired
		{
			get
			{
				return BooleanTypeHelper.ToNullableBoolean(base.Resource.IsRequired);
			}
			set
			{
				if (base.Resource.IsRequired != BooleanTypeHelper.ToBooleanType(value))
				{
					base.Resource.IsRequired = BooleanTypeHelper.ToBooleanType(value);
					DirtyNotifyOfPropertyChange("IsRequired");
				}
			}
		}

		[DisplayName("Is Required Locked")]
		public bool? IsRequiredLocked
		{
			get
			{
				return BooleanTypeHelper.ToNullableBoolean(base.Resource.IsRequiredLocked);
			}
			set
			{
				if (base.Resource.IsRequiredLocked != BooleanTypeHelper.ToBooleanType(value))
				{
					base.Resource.IsRequiredLocked = BooleanTypeHelper.ToBooleanType(value);
					DirtyNotifyOfPropertyChange("IsRequiredLocked");
				}
			}
		}

		[Browsable(false)]
		[DisplayName("Culture Label Key")]
		public string CultureLabelKey
		{
			get
			{
				return base.Resource.CultureLabelKey;
			}
			set
			{
				if (base.Resource.CultureLabelKey != value)
				{
					base.Resource.CultureLabelKey = value;
					// This is the reverse link. Key "Title" with an empty Label sets Label to
					// "[Title]" through its setter, which finds the key already set and leaves it
					// alone.
					if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(Label))
					{
						Label = "[" + value + "]";
					}
					DirtyNotifyOfPropertyChange("CultureLabelKey");
				}
			}
		}

		public CollectionViewModel<AttributeGroupReferenceViewModel> AttributeGroups { get; private set; }

		public DataTagViewModel(alnevan.galnelio.ui.DataTag dataTag) : base(dataTag)
		{
			// Each attribute group in the tag's list is wrapped in a reference view model. The
			// "Add Attribute Group..." menu hangs on this collection node.
			AttributeGroups = new ResourceCollectionViewModel<AttributeGroupReferenceViewModel, alnevan.galnelio.attributegroup.AttributeGroup>("AttributeGroup.png", base.Resource.AttributeGroups, (alnevan.galnelio.attributegroup.AttributeGroup a) => new AttributeGroupReferenceViewModel(a))
			{
				DisplayName = "Attribute Groups"
			};
			AttributeGroups.TreeMenuItems.Add(new Core.TreeItemMenuViewModel
			{
				Label = "Add Attribute Group...",
				ExecuteAction = AddAttributeGroup
			});
			base.Children.Add(AttributeGroups);
		}

		protected override void OnInitializeViewModel()
		{
			TreeMenuItems.Add(new Core.TreeItemMenuViewModel
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// The label editor lists App.LabelList and can create a new label through AddLabel,
			// whose callback assigns Label. The second editor does the same for CultureLabelKey,
			// so a created label flows through the linked setters above.
			return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, (CollapsibleGroupBuilder g) => g.WithEditor<DataTagViewModel, string, LabelEditorViewModel<IEnumerable<string>>> (this, (DataTagViewModel a) => a.Label, new LabelEditorViewModel<IEnumerable<string>>(base.App, base.App, () => App.LabelList, delegate
				{
					base.App.AddLabel(delegate(string l)
					{
						Label = l;
					}, true);
				}, new CultureLabelConverter())).WithEditor<DataTagViewModel, string, ComboBoxWithAddEditorViewModel<string, IEnumerable<string>>>(this, (DataTagViewModel a) => a.CultureLabelKey, new ComboBoxWithAddEditorViewModel<string, IEnumerable<string>>(base.App, () => App.LabelList, delegate
				{
					base.App.AddLabel(delegate(string l)
					{
						CultureLabelKey = l;
					}, false);
				}, null)));
		}

		private void AddAttributeGroup()
		{
			// Unlike data tags, a new attribute group is added with no name prompt.
			AttributeGroups.Children.Add(new AttributeGroupReferenceViewModel(new alnevan.galnelio.attributegroup.AttributeGroup()));
		}
	}
}
