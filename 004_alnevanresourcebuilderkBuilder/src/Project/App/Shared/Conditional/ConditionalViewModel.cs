/*
 * Edits one condition rule for the tree and the inspector, and maps each property straight onto
 * the wrapped Conditional resource. Each property setter writes only when the value differs and
 * then raises a dirty change notification, so assigning the same value again leaves the document
 * unchanged. Rules nest: the constructor wraps the resource's own Conditionals list in a child
 * collection whose items are further instances of this class, so the tree follows the resource
 * hierarchy. The inspector shows the date editors only for date comparisons, and changing DataType
 * resets both date settings.
 */
using System;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using ComponentModelDisplayName = System.ComponentModel.DisplayNameAttribute;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional
{
    public class ConditionalViewModel : ResourceViewModel<alnevan.galnelio.condition.Conditional>, ICloneableViewModel
    {
        public override Uri IconSource => ImageSourceHelper.GetResource("Conditional.png");
        public override bool CanOpen => false;

        public override string Name
        {
            get => Resource.Name;
            set
            {
                // The validity check runs only for a changed value, and the exception is thrown
                // before Resource.Name or DisplayName is touched, so a rejected name leaves the
                // rule as it was. DisplayName follows Name so the tree label matches.
                if (Resource.Name != value)
                {
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                    {   
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public ConditionalType Type
        {
            get => Resource.Type;
            set
            {
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    DirtyNotifyOfPropertyChange("Type");
                }
            }
        }

        [ComponentModelDisplayName("Comparison Type")]
        public ComparisonType ComparisonType
        {
            get => Resource.ComparisonType;
            set
            {
                if (Resource.ComparisonType != value)
                {
                    Resource.ComparisonType = value;
                    DirtyNotifyOfPropertyChange("ComparisonType");
                }
            }
        }

        public OperatorType Operator
        {
            get => Resource.Operator;
            set
            {
                if (Resource.Operator != value)
                {
                    Resource.Operator = value;
                    DirtyNotifyOfPropertyChange("Operator");
                }
            }
        }

        /// <summary>
        /// Browsable(false) keeps this out of standard property browsing, so it is edited only
        /// through the explicit editor added in CreateInspectableObjectBuilder.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [ComponentModelDisplayName("Date Type")]
        public DateType DateType
        {
            get => Resource.DateType;
            set
            {
                if (Resource.DateType != value)
                {
                    Resource.DateType = value;
                    DirtyNotifyOfPropertyChange("DateType");
                }
            }
        }

        /// <summary>
        /// Hidden the same way as DateType; the inspector shows its editor only while DateType is
        /// CurrentDateOffset.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [ComponentModelDisplayName("Date Offset Type")]
        public DateOffsetType DateOffsetType
        {
            get => Resource.DateOffsetType;
            set
            {
                if (Resource.DateOffsetType != value)
                {
                    Resource.DateOffsetType = value;
                    DirtyNotifyOfPropertyChange("DateOffsetType");
                }
            }
        }

        public string Target
        {
            get => Resource.Target;
            set
            {
                if (Resource.Target != value)
                {
                    Resource.Target = value;
                    DirtyNotifyOfPropertyChange("Target");
                }
            }
        }

        public string Value
        {
            get => Resource.Value;
            set
            {
                if (Resource.Value != value)
                {
                    Resource.Value = value;
                    DirtyNotifyOfPropertyChange("Value");
                }
            }
        }

        public string Parameter
        {
            get => Resource.Parameter;
            set
            {
                if (Resource.Parameter != value)
                {
                    Resource.Parameter = value;
                    DirtyNotifyOfPropertyChange("Parameter");
                }
            }
        }

        public EntityAttributeDataType DataType
        {
            get => Resource.DataType;
            set
            {
                if (Resource.DataType != value)
                {
                    Resource.DataType = value;
                    DirtyNotifyOfPropertyChange("DataType");
                    // The date settings are reset through their own setters, so each raises a
                    // change only if it was not already Default. For example, switching DataType
                    // from Date to another type while DateType is CurrentDateOffset sets both back
                    // to Default, so no date options stay behind the now hidden editors.
                    DateType = DateType.Default;
                    DateOffsetType = DateOffsetType.Default;

                }
            }
        }

        /// <summary>
        /// Child rules of this rule, set once in the constructor from the resource's Conditionals
        /// list.
        /// </summary>
        public CollectionViewModel<ConditionalViewModel> Conditionals { get; private set; }

        public ConditionalViewModel(alnevan.galnelio.condition.Conditional conditional) : base(conditional)
        {
            // The factory lambda wraps each nested Conditional in a new ConditionalViewModel,
            // whose constructor repeats this step, so every level of nesting gets the same kind of
            // collection and Add Conditional command.
            Conditionals = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>(
                "Conditional.png",
                conditional.Conditionals, c => new ConditionalViewModel(c))
            {
                DisplayName = "Conditionals",
                IsSortedCollection = false
            };

            Conditionals.TreeMenuItems.Add(new TreeItemMenuViewModel
                { Label = "Add Conditional...", ExecuteAction = AddConditional });
            Children.Add(Conditionals);
        }

        protected override void OnInitializeViewModel()
        {
            // Both lambdas read ParentViewModel only when the menu is queried or run, so the
            // parent does not have to be known when the item is added. CanRemoveChild leaves the
            // decision to the parent.
            TreeMenuItems.Add(new TreeItemMenuViewModel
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
            // The DateType editor is visible only when DataType is DateTime or Date and Operator
            // is one of the four less-than or greater-than comparisons, so equality operators hide
            // it. The DateOffsetType editor depends only on DateType being CurrentDateOffset.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.DateType,
                        new Gemini.Modules.Inspector.Inspectors.EnumEditorViewModel<DateType>().WithVisibilityConditional<ConditionalViewModel>(
                            () => (DataType == EntityAttributeDataType.DateTime || DataType == EntityAttributeDataType.Date) 
                                  && (Operator == OperatorType.IsLessThan || Operator == OperatorType.IsLessThanOrEqualTo 
                                                                            || Operator == OperatorType.IsGreaterThan || Operator == OperatorType.IsGreaterThanOrEqualTo), this))
                    .WithEditor(this, a => a.DateOffsetType,
                        new Gemini.Modules.Inspector.Inspectors.EnumEditorViewModel<DateOffsetType>().WithVisibilityConditional(
                            () => DateType == DateType.CurrentDateOffset, this, a => a.DateType))
                    );
        }
        
        /// <summary>
        /// The new rule is added to this rule's own Conditionals collection, which makes it a child.
        /// </summary>
        private void AddConditional()
        {
            // The validator passed to ShowInput rejects invalid names at the prompt. A null or
            // empty result adds nothing.
            var name = ViewModel.Shell.ShowInput("New Conditional", "Enter a name for the conditional:", "The name of the conditional is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(name))
            {
                Conditionals.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional
                {
                    Name = name
                }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy constructor builds a new Conditional from this rule's resource, and the new
            // view model builds its own nested collection from that copy.
            return new ConditionalViewModel(new alnevan.galnelio.condition.Conditional(Resource));
        }
    }
}
