/*
 * Presents one entity-definition attribute to a tree-and-inspector editor, reading and writing
 * every property straight through to the wrapped EntityDefAttribute resource. Setters act only
 * when the value differs; most raise DirtyNotifyOfPropertyChange, and Template raises a plain
 * NotifyOfPropertyChange. The constructor builds three child collections (attribute groups,
 * default values and propagations), each bound to a list on the resource and each offering an
 * "Add" menu entry. Renaming and changing the data type keep related state in step: a rename takes
 * the resource out of its entity definition's attribute list and puts it back, and a data type
 * change clears default values and reference settings. Cloning copies the resource and appends "
 * Copy" until the name is unused among the source's sibling attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute.Propagation;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using Application = System.Windows.Application;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute
{
	[LocalizedDisplayName(typeof(AttributeViewModel))]
	public class AttributeViewModel : InheritedViewModel<EntityDefAttribute>, ICloneableViewModel
	{

		#region Protected Properties

		public override Uri IconSource
		{
			get
			{
				// The value of IsLocal is discarded; the returned icon is the same whatever
				// IsLocal holds.
				var _ = IsLocal;

				return ImageSourceHelper.GetResource("Attribute.png");
			}
		}

		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(Name))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(Name))]
		public override string Name
		{
			get
			{
				return Resource.Name;
			}
			set
			{
				if (Resource.Name != value)
				{
					// The validity check runs before any mutation, so a rejected name throws with
					// the resource and its parent list untouched.
					if (!ViewModel.Shell.ApplicationService.IsValidName(value))
					{
						throw new Exception("Invalid Attribute Name");
					}

					// This stays null until the view model is initialized, or when no
					// EntityDefViewModel ancestor exists; the null-conditional calls then skip
					// both the Remove and the Add, and only the name changes.
					EntityDefViewModel oldEntityDef = null;

					if (IsViewModelInitialized)
					{
						oldEntityDef = GetAncestorViewModel<EntityDefViewModel>();
						// The resource leaves the parent entity definition's attribute list while
						// it still has its old name and rejoins it once it carries the new one.
						oldEntityDef?.Resource.Attributes.Remove(Resource);
					}

					Resource.Name = value;

					if (IsViewModelInitialized)
					{
						oldEntityDef?.Resource.Attributes.Add(Resource);
					}

					// The tree label follows the name.
					DisplayName = value;
					DirtyNotifyOfPropertyChange(nameof(Name));
				}
			}
		}

		public override bool CanOpen => false;

		#endregion



		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(IsConfigurable))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(IsConfigurable))]
		public bool IsConfigurable
		{
			get
			{
				return Resource.IsConfigurable;
			}
			set
			{
				if (Resource.IsConfigurable != value)
				{
					Resource.IsConfigurable = value;
					DirtyNotifyOfPropertyChange(nameof(IsConfigurable));
				}
			}
		}

		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(IsRequired))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(IsRequired))]
		public bool IsRequired
		{
			get
			{
				return Resource.IsRequired;
			}
			set
			{
				if (Resource.IsRequired != value)
				{
					Resource.IsRequired = value;
					DirtyNotifyOfPropertyChange(nameof(IsRequired));
				}
			}
		}

		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(IsTokenizable))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(IsTokenizable))]
		public bool? IsTokenizable
		{
			get
			{
				// The nullable form is used for both reading and comparing, so null counts as a
				// value distinct from true and false.
				return Resource.IsTokenizable.ToNullableBoolean();
			}
			set
			{
				if (Resource.IsTokenizable.ToNullableBoolean() != value)
				{
					Resource.IsTokenizable = value.ToBooleanType();
					DirtyNotifyOfPropertyChange(nameof(IsTokenizable));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(Cardinality))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(Cardinality))]
		public Cardinality Cardinality
		{
			get
			{
				return Resource.Cardinality;
			}
			set
			{
				if (Resource.Cardinality != value)
				{
					Resource.Cardinality = value;
					DirtyNotifyOfPropertyChange(nameof(Cardinality));
				}
			}
		}

		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(DataType))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(DataType))]
		public EntityAttributeDataType DataType
		{
			get
			{
				return Resource.DataType;
			}
			set
			{
				if (Resource.DataType != value)
				{
					if (DefaultValues.Any())
					{
						// Default values are typed by data type, so they cannot survive a type
						// change; the user must confirm their removal first.
						if (!ViewModel.Shell.ShowQuestion("Change Data Type", "Changing the Data Type will remove your default value(s). Are you sure?"))
						{
							// Declining leaves Resource.DataType unchanged; the queued
							// notification makes bound editors re-read it, so the editor shows the
							// old type again.
							Execute.BeginOnUIThread(() => NotifyOfPropertyChange(nameof(DataType)));
							return;
						}

						// ToList takes a snapshot so removing items does not modify Children while
						// it is being enumerated.
						foreach (var defaultValue in DefaultValues.Children.ToList())
						{
							DefaultValues.Children.Remove(defaultValue);
						}
					}

					Resource.DataType = value;

					// For any type other than Reference, the link settings are reset through their
					// own setters, which raise their own dirty notifications. For example,
					// switching from Reference to String with a linked definition set ends with
					// LinkedEntityDef null and ReferenceType Peer.
					if (value != EntityAttributeDataType.Reference)
					{
						LinkedEntityDef = null;
						ReferenceType = EntityReferenceType.Peer;
					}

					DirtyNotifyOfPropertyChange(nameof(DataType));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(LinkedEntityDef))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(LinkedEntityDef))]
		public string LinkedEntityDef
		{
			get
			{
				return Resource.LinkedEntityDefName;
			}
			set
			{
				if (Resource.LinkedEntityDefName != value)
				{
					Resource.LinkedEntityDefName = value;
					DirtyNotifyOfPropertyChange(nameof(LinkedEntityDef));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(LookupListName))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(LookupListName))]
		public string LookupListName
		{
			get
			{
				return Resource.LookupListName;
			}
			set
			{
				if (Resource.LookupListName != value)
				{
					Resource.LookupListName = value;
					DirtyNotifyOfPropertyChange(nameof(LookupListName));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(Label))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(Label))]
		public string Label
		{
			get
			{
				return Resource.Label;
			}
			set
			{
				if (Resource.Label != value)
				{
					Resource.Label = value;
					DirtyNotifyOfPropertyChange(nameof(Label));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(Description))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(Description))]
		public string Description
		{
			get
			{
				return Resource.Description;
			}
			set
			{
				if (Resource.Description != value)
				{
					Resource.Description = value;
					DirtyNotifyOfPropertyChange(nameof(Description));
				}
			}
		}

		[Browsable(false)]
		[LocalizedDisplayName(typeof(AttributeViewModel), nameof(ReferenceType))]
		[LocalizedDescription(typeof(AttributeViewModel), nameof(ReferenceType))]
		public EntityReferenceType ReferenceType
		{
			get
			{
				return Resource.ReferenceType;
			}
			set
			{
				if (Resource.ReferenceType != value)
				{
					Resource.ReferenceType = value;
					DirtyNotifyOfPropertyChange(nameof(ReferenceType));
				}
			}
		}

		[Browsable(false)]
		[DisplayName("Data Tag")]
		public string DataTag
		{
			get
			{
				return Resource.DataTag;
			}
			set
			{
				if (Resource.DataTag != value)
				{
					Resource.DataTag = value;
					DirtyNotifyOfPropertyChange(nameof(DataTag));
				}
			}
		}

		public string Template
		{
			get 
			{ 
				return Resource.Template; 
			}
			set 
			{
				if (Resource.Template != value)
				{
					Resource.Template = value;
					// Unlike the other setters here, this raises a plain NotifyOfPropertyChange
					// rather than DirtyNotifyOfPropertyChange.
					NotifyOfPropertyChange(nameof(Template));
				}
			}
		}

        /// <summary>
        /// Assigned once in the constructor and added to Children in this order: groups, default
        /// values, propagations.
        /// </summary>
        public CollectionViewModel<AttributeGroupReferenceViewModel> AttributeGroups { get; private set; }
        public CollectionViewModel<DefaultValueViewModel> DefaultValues { get; private set; }
        public CollectionViewModel<PropagationViewModel> Propagations { get; private set; }

		/// <summary>
		/// True for the ten listed types and false for any other value. It decides whether the "Add
		/// Default Value..." menu entry can run.
		/// </summary>
		private bool IsValidDataTypeForDefaultValue
		{
			get
			{
				return DataType switch
				{
					EntityAttributeDataType.String => true,
					EntityAttributeDataType.Int => true,
					EntityAttributeDataType.Float => true,
					EntityAttributeDataType.Boolean => true,
					EntityAttributeDataType.Reference => true,
					EntityAttributeDataType.Text => true,
					EntityAttributeDataType.Enumeration => true,
					EntityAttributeDataType.Date => true,
					EntityAttributeDataType.Time => true,
					EntityAttributeDataType.DateTime => true,
					_ => false,
				};
			}
		}

		public AttributeViewModel(EntityDefAttribute attribute) : base(attribute)
		{
			// The factory lambda wraps each AttributeGroup already on the resource in a reference
			// view model.
			AttributeGroups = new ResourceCollectionViewModel<AttributeGroupReferenceViewModel, alnevan.galnelio.attributegroup.AttributeGroup>("AttributeGroup.png", Resource.AttributeGroups, a => new AttributeGroupReferenceViewModel(a))
			{
				DisplayName = "Attribute Groups"
			};
			AttributeGroups.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Attribute Group...",
				ExecuteAction = AddAttributeGroup
			});
			Children.Add(AttributeGroups);

			// Each existing default value gets its view model chosen by the name of its own
			// DataType, not by the attribute's current type.
			DefaultValues = new ResourceCollectionViewModel<DefaultValueViewModel, DefaultValueBase>("DefaultValue.png", Resource.DefaultValues, a => DefaultValueViewModel.OnNewDefaultValue(a.DataType.ToString(), a))
			{
				DisplayName = "Default Values"
			};

			DefaultValues.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Default Value...",
				CanExecuteAction = () => IsValidDataTypeForDefaultValue,
				ExecuteAction = AddDefaultValue
			});
			Children.Add(DefaultValues);

			Propagations = new ResourceCollectionViewModel<PropagationViewModel, alnevan.galnelio.entity.Propagation>("Propagation.png", Resource.AttributePropagations, p => new PropagationViewModel(p))
			{
				DisplayName = nameof(Propagations)
			};
			Propagations.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Propagation...",
				ExecuteAction = AddPropagation
			});
			Children.Add(Propagations);
		}

		#region Private Members

		protected override void OnInitializeViewModel()
		{
			// Removal is delegated to the parent: it is enabled only when the parent's
			// CanRemoveChild allows it, and it works by taking this view model out of the parent's
			// Children.
			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});

			base.OnInitializeViewModel();
		}

		protected override void Extend()
		{
			base.Extend();
		}

		/// <summary>
		/// The extra editors go into the General group. Cardinality, ReferenceType and
		/// LinkedEntityDef are visible only while DataType is Reference, and LookupListName only
		/// while it is Enumeration; each condition is tied to the DataType property so visibility
		/// follows a type change. The Label and Description editors pick from the app's label list
		/// and can create a new label, which the callback assigns to the property.
		/// </summary>
		protected override InspectableObjectBuilder CreateInspectableObjectBuilder() =>
			base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, a => a.DataTag, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, nameof(this.App.DataTagList)).IncludeEmpty())

				.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList,
					() => this.App.AddLabel(l => Label = l),
					new CultureLabelConverter()))
				.WithEditor(this, a => a.Description, new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList,
					() => this.App.AddLabel(l => Description = l),
					new CultureLabelConverter()))

					.WithEditor(this, a => a.Cardinality, new alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel<Cardinality>()
						.WithVisibilityConditional(() => DataType == EntityAttributeDataType.Reference, this, a => a.DataType))
					.WithEditor(this, a => a.ReferenceType, new alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel<EntityReferenceType>()
						.WithVisibilityConditional(() => DataType == EntityAttributeDataType.Reference, this, a => a.DataType))
					.WithEditor(this, a => a.LinkedEntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, () => this.App.EntityDefList)
						.WithVisibilityConditional(() => DataType == EntityAttributeDataType.Reference, this, a => a.DataType))
					.WithEditor(this, a => a.LookupListName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, () => this.App.LookupListList)
						.WithVisibilityConditional(() => DataType == EntityAttributeDataType.Enumeration, this, a => a.DataType))
				);

		/// <summary>
		/// Renames the given attribute in place by appending " Copy" until no attribute of this
		/// view model's own entity definition has that name. For example, with "Size" and "Size
		/// Copy" both present, a copy of "Size" becomes "Size Copy Copy". The recursive call's
		/// return value is not used because it mutates the same object.
		/// </summary>
		private EntityDefAttribute BuildNewName(EntityDefAttribute attribute)
		{
			if (GetAncestorViewModel<EntityDefViewModel>().Attributes.Any(a => a.Name == attribute.Name))
			{
				attribute.Name += " Copy";
				BuildNewName(attribute);
			}

			return attribute;
		}

		private void AddDefaultValue()
		{
			// A fresh default value is created from the attribute's current data type name.
			var newDefaultValue = DefaultValueViewModel.OnNewDefaultValue(DataType.ToString());
			newDefaultValue.DisplayName = "Default Value";
			DefaultValues.Add(newDefaultValue);
		}

		private void AddAttributeGroup()
		{
			// Adds a new, empty attribute group reference to the tree collection.
			AttributeGroups.Children.Add(new AttributeGroupReferenceViewModel(new alnevan.galnelio.attributegroup.AttributeGroup()));
		}

		private void AddPropagation()
		{
			Propagations.Children.Add(new PropagationViewModel(new alnevan.galnelio.entity.Propagation()));
		}

		#endregion

		#region ICloneableViewModel Members

		/// <summary>
		/// Copies the resource through EntityDefAttribute's copy constructor, gives it an unused
		/// name, and wraps it in a new view model; the parent argument is not used.
		/// </summary>
		ViewModel ICloneableViewModel.Clone(ViewModel parent) => new AttributeViewModel(BuildNewName(new EntityDefAttribute(Resource)));

		#endregion
	}
}
