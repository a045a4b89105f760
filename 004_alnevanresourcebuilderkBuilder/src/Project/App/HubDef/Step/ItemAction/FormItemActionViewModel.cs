/*
 * Exposes a form item action resource to the editor. Each of its three properties reads and writes
 * straight through to the wrapped FormItemAction, and a setter writes and raises a dirty change
 * notification only when the value differs. EntityDef and FormName carry Browsable(false), but the
 * inspector builder adds them explicitly as combo boxes. The entity list comes from the app and
 * the form list from the enclosing hub definition. Cloning wraps a new resource built from the
 * cloned properties in a new view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.ItemAction
{
    public class FormItemActionViewModel : ItemActionViewModel, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// Shadows the base property with the narrower type; the cast relies on the base resource
        /// being the FormItemAction given to the constructor.
        /// </summary>
        public new FormItemAction Resource => (FormItemAction)base.Resource;

        public override Uri IconSource => ImageSourceHelper.GetResource("FormItemAction.png");


        [DisplayName("Entity Definition")]
        [Description("The Entity Definition to show the item action for.")]
        [Browsable(false)]
        public string EntityDef
        {
            get => Resource.EntityDef();
            set
            {
                // Writing the same value back, for example when a combo box reselects its current
                // entry, neither changes the resource nor marks the project dirty.
                if (Resource.EntityDef() != value)
                {
                    Resource.EntityDef(value);
                    DirtyNotifyOfPropertyChange(nameof(EntityDef));
                }
            }
        }

        [DisplayName("Form Name")]
        [Browsable(false)]
        public string FormName
        {
            get => Resource.FormName();
            set
            {
                if (Resource.FormName() != value)
                {
                    Resource.FormName(value);
                    DirtyNotifyOfPropertyChange(nameof(FormName));
                }
            }
        }

        [DisplayName("Preview Only")]
        [Description("Only show on preview view, not the edit view.")]
        public bool PreviewOnly
        {
            get => Resource.PreviewOnly();
            set
            {
                if (Resource.PreviewOnly() != value)
                {
                    Resource.PreviewOnly(value);
                    DirtyNotifyOfPropertyChange(nameof(PreviewOnly));
                }
            }
        }

        #endregion

        #region Constructors

        public FormItemActionViewModel(FormItemAction formItemAction)
            : base(formItemAction)
        {
        }

        #endregion

        #region ViewModel members

        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The form list lambda below dereferences hubDef, so this view model is expected to
            // sit under a HubDefViewModel when the inspector is built.
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            // IncludeEmpty lets the entity definition be cleared back to an empty choice. The form
            // name combo gets no such empty entry.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor<FormItemActionViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this,
                        a => a.EntityDef,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList)
                            .IncludeEmpty())
                    .WithEditor<FormItemActionViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this,
                        a => a.FormName,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.FormList)));
        }

        #endregion

        #region ICloneableViewModel

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Builds a new resource from Properties.Clone() and wraps it in a new view model. The
            // parent argument plays no part here.
            return new FormItemActionViewModel(new FormItemAction(Resource.Properties.Clone()));
        }

        #endregion
    }
}
