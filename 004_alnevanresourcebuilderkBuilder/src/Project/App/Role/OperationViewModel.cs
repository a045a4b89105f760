/*
 * View model for an application operation entry under a role, editing its name, reference, label
 * and description. Name is validated and reached through the AppResourceBase view of the resource,
 * while the displayed text falls back to Ref when Name is empty, so Ref changes also refresh
 * DisplayName. Label and Description are hidden from the default grid and re-added in the General
 * group with label editors that pick from the app's label list or add a new label and assign it.
 * Initialization adds a Remove tree-menu entry, and Clone wraps a new AppOperation built from the
 * current one.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Collections.Generic;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Role
{
    public class OperationViewModel : InheritedViewModel<AppOperation>, ICloneableViewModel
    {
        public override string Name
        {
            get => ((AppResourceBase)Resource).Name;
            set
            {
                // An invalid name throws before the resource is touched; on success DisplayName
                // follows the new name.
                if (((AppResourceBase)Resource).Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    ((AppResourceBase)Resource).Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public string Ref
        {
            get => Resource.Ref;
            set
            {
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    DirtyNotifyOfPropertyChange(nameof(Ref));
                    // DisplayName depends on Ref whenever Name is empty, so its binding is told to
                    // refresh as well.
                    NotifyOfPropertyChange(nameof(DisplayName));
                }
            }
        }

        public override string DisplayName
        {
            get
            {
                // Example: Name null or empty and Ref "Export" yields "Export"; once Name is set,
                // or if Ref is empty too, the base DisplayName is returned.
                if (string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Ref))
                    return Ref;

                return base.DisplayName;
            }
            set => base.DisplayName = value;
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Operation.png");

        public override bool CanOpen => false;

        /// <summary>
        /// Hidden from the default grid because CreateInspectableObjectBuilder adds a label editor
        /// for it.
        /// </summary>
        [BrowsableAttribute(false)]
        public string Label
        {
            get => Resource.Label;
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        [BrowsableAttribute(false)]
        public string Description
        {
            get => Resource.Description;
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }

        public OperationViewModel(AppOperation operation)
            : base(operation)
        {
        }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); },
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
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, e => e.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
                          {
                              // The callback assigns the new label through the Label setter, so
                              // the usual change check and dirty notification apply.
                              App.AddLabel(l => { Label = l; }, true);
                          },
                          new CultureLabelConverter()
                        )
                        )
                    .WithEditor(this, e => e.Description,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
                          {
                              // Same for Description, which uses the same label list and editor
                              // type as Label.
                              App.AddLabel(l => { Description = l; }, true);
                          },
                          new CultureLabelConverter()
                        )
                        )
                );
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new OperationViewModel(new(Resource));
        }
    }
}
