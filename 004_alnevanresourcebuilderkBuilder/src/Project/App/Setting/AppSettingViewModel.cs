/*
 * Abstract base for application setting view models in the project tree. Name, Label and
 * DefaultValue forward to accessor methods on the wrapped AppSetting and mark the model dirty only
 * on change. Label and DefaultValue are hidden from the default property grid. Label is edited
 * instead through a label editor added to the General group. View models for new settings come
 * from OnNewAppSetting.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.app.setting;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Setting
{
    public abstract class AppSettingViewModel : ResourceViewModel<alnevan.galnelio.app.setting.AppSetting>
    {
        public override string Name
        {
            get
            {
                return Resource.Name();
            }
            set
            {
                if (Resource.Name() != value)
                {
                    // Invalid names throw before anything changes.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name(value);
                    // Keeps the tree label in step with the new name.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("AppSetting.png");
            }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        /// <summary>
        /// Hidden from the default grid; CreateInspectableObjectBuilder adds a dedicated label
        /// editor for it instead.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get
            {
                return Resource.Label();
            }
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        [Browsable(false)]
        public string DefaultValue
        {
            get
            {
                return Resource.DefaultValue();
            }
            set
            {
                if (Resource.DefaultValue() != value)
                {
                    Resource.DefaultValue(value);
                    DirtyNotifyOfPropertyChange(nameof(DefaultValue));
                }
            }
        }

        public AppSettingViewModel(alnevan.galnelio.app.setting.AppSetting appSetting) : base(appSetting)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // Move Up and Move Down are added only when CanMove holds at initialization; after
            // that, CanMoveUp and CanMoveDown decide each time whether they are enabled.
            if (CanMove())
            {
                TreeMenuItems.Add(new TreeItemMenuViewModel()
                {
                    Label = "Move Up",
                    ExecuteAction = MoveUp,
                    CanExecuteAction = CanMoveUp
                });

                TreeMenuItems.Add(new TreeItemMenuViewModel()
                {
                    Label = "Move Down",
                    ExecuteAction = MoveDown,
                    CanExecuteAction = CanMoveDown
                });
            }

            // Separator
            TreeMenuItems.Add(null);

            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
                ExecuteAction = () => 
                {
                    ParentViewModel.Children.Remove(this);
                }
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Extends the base inspector layout with a Label editor that lists App.LabelList. Its
            // add action creates a label through App.AddLabel and writes the chosen text into
            // Label through the callback.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this,
                        a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App,
                            () => App.LabelList,
                            () =>
                            {
                                App.AddLabel((s) => { Label = s; }, true);
                            },
                            new CultureLabelConverter()
                        )
                    ));
        }

        public static AppSettingViewModel OnNewAppSetting(alnevan.galnelio.app.setting.AppSetting appSetting)
        {
            // AppSettingViewModel is abstract, so the registry's Create supplies the concrete view
            // model for the setting.
            return ResourceRegistry<AppSettingViewModel, alnevan.galnelio.app.setting.AppSetting>.Create(appSetting);
        }


    }
}
