/*
 * Presents one LogoOption resource as a node in the editor tree. Each property reads from and
 * writes straight to the wrapped resource. A setter marks the view model dirty and raises change
 * notification only when the value actually differs. A rename is validated by the application
 * service and also renames the tree node. Initialization adds a Remove menu entry that defers to
 * the parent node, and the inspector gets a label editor fed from the app's label list. Cloning
 * wraps a new LogoOption built from the current resource.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Project.App.LogoOption
{
    public class LogoOptionViewModel: ResourceViewModel<galnelio.portableview.LogoOption>, ICloneableViewModel
    {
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
                    // The exception is thrown before anything is assigned, so a rejected name
                    // leaves both the resource name and DisplayName as they were.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");
                    Resource.Name = value;
                    // DisplayName is kept equal to the resource name so the tree caption follows
                    // every accepted rename.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(() => Name);
                }
            }
        }

        public override System.Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("LogoOption.png"); }
        }

        public override bool CanOpen
        {
            // The node cannot be opened as a document; it is edited through the inspector built in
            // CreateInspectableObjectBuilder and through its tree menu.
            get { return false; }
        }

        /// <summary>
        /// Hidden from the default property listing because CreateInspectableObjectBuilder adds its
        /// own label editor for this property in the general group.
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

        public galnelio.portableview.PortableViewLogoType Type
        {
            get { return Resource.Type; }
            set
            {
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    DirtyNotifyOfPropertyChange(() => Type);
                }
            }
        }

        [DisplayName("Attribute Path")]
        public string AttributePath
        {
            get { return Resource.AttributePath; }
            set
            {
                if (Resource.AttributePath != value)
                {
                    Resource.AttributePath = value;
                    DirtyNotifyOfPropertyChange(() => AttributePath);
                }
            }
        }

        public LogoOptionViewModel(galnelio.portableview.LogoOption logoOption): base(logoOption)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // Enabling is decided by the parent through CanRemoveChild, and running the entry
            // removes this node from the parent's Children collection.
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

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The label editor lists the app's labels through App.LabelList. Its add action
            // creates a label through App.AddLabel and assigns the result back to Label, so the
            // change goes through the setter and marks the node dirty.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter())));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. The copy wraps a LogoOption built from the current
            // resource, with false passed to that constructor.
            return new LogoOptionViewModel(new galnelio.portableview.LogoOption(Resource, false));
        }
    }
}
