/*
 * Presents an app group as a tree node with an "Apps" child node that lists its app references,
 * and edits the group's label in the inspector. The constructor wraps Resource.Apps in a
 * collection view model that builds one AppViewModel per AppRef. It gives that collection an "Add
 * App..." menu entry and attaches it under the group. Setters for Name, Label, AppScope and
 * IsConfigurable write into the wrapped AppGroup and signal a change only when the value differs.
 * Name is also checked by the application service before it is stored.
 */
using System.Collections.Generic;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.property;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app;
using alnevan.resourcebuilder.kBuilder.Project.App.AppGroup.App;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppGroup
{
    using AppViewModel = alnevan.resourcebuilder.kBuilder.Project.App.AppGroup.App.AppViewModel;

    public class AppGroupViewModel : ResourceViewModel<galnelio.app.AppGroup>
    {
        public override string Name
        {
            // Name lives on the AppResourceBase view of the resource, hence the cast on both read
            // and write.
            get { return ((AppResourceBase)Resource).Name; }
            set
            {
                if (((AppResourceBase)Resource).Name != value)
                {
                    // Validation runs before anything is written. A rejected name throws and
                    // leaves both the resource and DisplayName unchanged.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new System.Exception("Invalid Name");
                    ((AppResourceBase)Resource).Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }
        public override System.Uri IconSource => ImageSourceHelper.GetResource("AppGroup.png");

        public override bool CanOpen => false;

        public AppScope AppScope
        {
            get => Resource.AppScope;
            set
            {
                if (Resource.AppScope != value)
                {
                    Resource.AppScope = value;
                    DirtyNotifyOfPropertyChange(nameof(AppScope));
                }
            }
        }

        public bool? IsConfigurable
        {
            // The resource keeps this flag in its own boolean type. The getter converts it to
            // bool?, and the setter converts the incoming value back before comparing, so the
            // check is made in the resource's representation.
            get => Resource.IsConfigurable.ToNullableBoolean();
            set
            {
                if (Resource.IsConfigurable != value.ToBooleanType())
                {
                    Resource.IsConfigurable = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange(nameof(IsConfigurable));
                }
            }
        }

        public CollectionViewModel<AppViewModel> Apps { get; private set; }

        public AppGroupViewModel(galnelio.app.AppGroup appGroup) : base (appGroup)
        {
            // The collection is built in the constructor, so the Apps node already exists as a
            // child before the group is initialized.
            Apps = new ResourceCollectionViewModel<AppViewModel, AppRef>("App.png", Resource.Apps, a => new AppViewModel(a))
            {
                DisplayName = "Apps"
            };

            Apps.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add App...",
                ExecuteAction = AddApp,
            });

            // With this, the tree reads group, then Apps, then each app under it.
            this.Children.Add(Apps);
        }

        protected override void OnInitializeViewModel()
        {
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction =  () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this),
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
            g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new Converters.CultureLabelConverter())));
        }

        private void AddApp()
        {
           // The new app starts from a freshly constructed AppRef. Its caption is taken from that
           // Ref in AppViewModel.OnInitializeViewModel.
           Apps.Children.Add(new AppViewModel(new AppRef()));
        }

    }
}
