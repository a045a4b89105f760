/*
 * Wraps a Permission resource for the tree and the inspector. Access is stored in two strings,
 * AnyOf and AllOf, and the literal "None" in AnyOf means the permission is disabled. The Disabled
 * property is derived from that marker, and it keeps the two strings consistent when it is
 * toggled. The raw AnyOf and AllOf properties are hidden from the default grid. They are edited
 * instead through two check-combo editors over the app's operation list, and those editors are
 * shown only while the permission is not disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;

using Gemini.Framework.MetadataReview;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Threading;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.MainWindow;
using Gemini.Modules.ErrorList;
using Gemini.Modules.Output;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    [LocalizedDisplayName(typeof(PermissionViewModel))]
    public class PermissionViewModel : ResourceViewModel<Permission>
    {
        #region Properties

        [Browsable(false)]
        public override string Name
        {
            get => null;
            set { }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Permission.png");

        public override bool CanOpen => false;

        public bool Disabled
        {
            // Disabled is not stored anywhere; it is true exactly when AnyOf holds "None".
            get => Resource.AnyOf() == "None";
            set
            {
                if ((Resource.AnyOf() == "None") != value)
                {
                    // Enabling writes "None" straight to the resource, so no AnyOf notification
                    // fires. It then clears AllOf through its property, which notifies and dirties
                    // only if AllOf had a value.
                    if (value)
                    {
                        Resource.AnyOf("None");
                        AllOf = null;
                    }
                    else
                    {
                        // Re-enabling clears AnyOf. For example, if AnyOf is "None" and Disabled
                        // is set to false, AnyOf becomes null and Disabled then reads false.
                        AnyOf = null;
                    }

                    DirtyNotifyOfPropertyChange(nameof(Disabled));
                }
            }
        }

        /// <summary>
        /// This is hidden from the generic grid because its editor is added explicitly in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [LocalizedDisplayName(typeof(PermissionViewModel), nameof(AnyOf))]
        [LocalizedDescription(typeof(PermissionViewModel), nameof(AnyOf))]
        public string AnyOf
        {
            get { return Resource.AnyOf(); }
            set
            {
                if (Resource.AnyOf() != value)
                {
                    Resource.AnyOf(value);
                    DirtyNotifyOfPropertyChange(nameof(AnyOf));
                }
            }
        }

        [Browsable(false)]
        [LocalizedDisplayName(typeof(PermissionViewModel), nameof(AllOf))]
        [LocalizedDescription(typeof(PermissionViewModel), nameof(AllOf))]
        public string AllOf
        {
            get { return Resource.AllOf(); }
            set
            {
                if (Resource.AllOf() != value)
                {
                    Resource.AllOf(value);
                    DirtyNotifyOfPropertyChange(nameof(AllOf));
                }
            }
        }

        #endregion

        #region Constructors

        public PermissionViewModel(Permission permission)
            : base(permission)
        {
        }

        #endregion

        #region Lifecycle

        protected override void OnInitializeViewModel()
        {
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

        #endregion

        #region Behaviors

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds both editors to the general group. Each draws its items from App.OperationList
            // and passes the Everyone resource string as the default, with UseDefaultAsValue set
            // to false. Each editor's visibility is tied to !Disabled and is re-checked whenever
            // Disabled raises a change.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, p => p.AllOf, new CheckComboBoxEditorViewModel(App, () => App.OperationList, Properties.Resources.Everyone)
                    {
                        UseDefaultAsValue = false
                    }.WithVisibilityConditional(() => !Disabled, this, p => p.Disabled))
                    .WithEditor(this, p => p.AnyOf, new CheckComboBoxEditorViewModel(App, () => App.OperationList, Properties.Resources.Everyone)
                    {
                        UseDefaultAsValue = false
                    }.WithVisibilityConditional(() => !Disabled, this, p => p.Disabled)));
        }

        #endregion
    }
}
