/*
 * Exposes an entity-transform activity's settings to the inspector as one string and three
 * booleans. Each is a pass-through to the wrapped Resource, whose setter skips unchanged values
 * and otherwise writes and calls DirtyNotifyOfPropertyChange. Unlike the other settings view
 * models, it builds no child collections, so OnInitializeViewModel only defers to the base.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.workflow.activity;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class EntityTransformSettingsViewModel : SettingsViewModel<EntityTransformActivitySettings>
    {
        /// <summary>
        /// Name is hidden from the inspector and ignores assignments, so this node carries no name
        /// of its own.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        [DisplayName("Entity Transform Name")]
        public string EntityTransformName
        {
            get { return Resource.EntityTransformName; }
            set
            {
                // A same-value assignment returns early and reports nothing; the three boolean
                // setters follow the same rule.
                if (Resource.EntityTransformName != value)
                {
                    Resource.EntityTransformName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityTransformName));
                }
            }
        }

        [DisplayName("Ignore Source")]
        public bool IgnoreSource
        {
            get { return Resource.IgnoreSource; }
            set
            {
                if (Resource.IgnoreSource != value)
                {
                    Resource.IgnoreSource = value;
                    DirtyNotifyOfPropertyChange(nameof(IgnoreSource));
                }
            }
        }

        [DisplayName("Sync Form Data")]
        public bool SyncFormData
        {
            get { return Resource.SyncFormData; }
            set
            {
                if (Resource.SyncFormData != value)
                {
                    Resource.SyncFormData = value;
                    DirtyNotifyOfPropertyChange(nameof(SyncFormData));
                }
            }
        }

        [DisplayName("Update Entity History")]
        public bool UpdateEntityHistory
        {
            get { return Resource.UpdateEntityHistory; }
            set
            {
                if (Resource.UpdateEntityHistory != value)
                {
                    Resource.UpdateEntityHistory = value;
                    DirtyNotifyOfPropertyChange(nameof(UpdateEntityHistory));
                }
            }
        }

        /// <summary>
        /// The constructor only hands the settings to the base; there are no collections or menu
        /// items to build.
        /// </summary>
        public EntityTransformSettingsViewModel(EntityTransformActivitySettings settings)
            : base(settings)
        {
        }

        public override void AddPropertyEditors(InspectableObjectBuilder builder)
        {
            // Editors are created explicitly: a string text box for the transform name and a
            // checkbox for each boolean, shown in call order inside the "Settings" group.
            builder.WithCollapsibleGroup("Settings", g =>
            {
                g = g.WithEditor(this, p => EntityTransformName, new TextBoxEditorViewModel<string>());
                g = g.WithEditor(this, p => IgnoreSource, new CheckBoxEditorViewModel());
                g = g.WithEditor(this, p => SyncFormData, new CheckBoxEditorViewModel());
                g = g.WithEditor(this, p => UpdateEntityHistory, new CheckBoxEditorViewModel());
                return g;
            });
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
    }
}
