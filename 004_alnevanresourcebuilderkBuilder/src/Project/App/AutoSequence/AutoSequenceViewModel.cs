/*
 * Configures an automatic sequence for one attribute of an entity definition, captioned in the
 * tree as "EntityDef.AttributeName". The attribute choices depend on the selected entity
 * definition. AttributeNames queries the application service for matching definitions. The
 * inspector refreshes that list, and shows the attribute editor only while an entity definition is
 * set. Changing the entity definition clears the attribute, which in turn clears the caption.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.autosequence;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AutoSequence
{
    public class AutoSequenceViewModel : ResourceViewModel<AutoSequenceConfiguration>
    {
        public override System.Uri IconSource => ImageSourceHelper.GetResource("AutoSequence.png");

        [Browsable(false)]
        public override string Name
        {
            // This resource stores no name. The getter yields null and assignments are ignored.
            get => null;
            set { }
        }

        [Browsable(false)]
        [DisplayName("Entity Definition")]
        public string EntityDef
        {
            get { return Resource.EntityDef(); }
            set
            {
                if (Resource.EntityDef() != value)
                {
                    Resource.EntityDef(value);
                    DirtyNotifyOfPropertyChange(nameof(EntityDef));
                    // An attribute picked for the old definition may not belong to the new one, so
                    // it is cleared, and the AttributeName setter then clears DisplayName.
                    // Example: "Order" with "Id" shows "Order.Id". Switching to "Invoice" leaves
                    // AttributeName null and no caption.
                    AttributeName = null;
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Attribute Name")]
        public string AttributeName
        {
            get { return Resource.AttributeName(); }
            set
            {
                if (Resource.AttributeName() != value)
                {
                    Resource.AttributeName(value);
                    DirtyNotifyOfPropertyChange(nameof(AttributeName));

                    // The caption needs both parts. If either is null or empty, the caption is
                    // cleared rather than showing a partial "Order." or ".Id".
                    if (!string.IsNullOrEmpty(EntityDef) && !string.IsNullOrEmpty(value))
                    {
                        this.DisplayName = string.Join(".", new string[] { EntityDef, value });
                    }
                    else
                    {
                        this.DisplayName = null;
                    }
                }
            }
        }

        public int Width
        {
            get { return Resource.Width(); }
            set
            {
                if (Resource.Width() != value)
                {
                    Resource.Width(value);
                    DirtyNotifyOfPropertyChange(nameof(Width));
                }
            }
        }

        public override bool CanOpen => false;

        public IEnumerable<string> AttributeNames
        {
            get
            {
                if (string.IsNullOrEmpty(EntityDef))
                    return Enumerable.Empty<string>();
                // Every definition the service returns for this name contributes its attributes,
                // and the names are deduplicated and sorted with the default string comparer.
                // Example: definitions with {Id, Name} and {Id, Code} yield Code, Id, Name. The
                // query runs each time the result is enumerated.
                return Shell.ApplicationService
                    .GetEntityDefs(App.Resource, EntityDef)
                    .SelectMany(s => s.Resource.Attributes)
                    .Select(a => a.Name)
                    .Distinct()
                    .OrderBy(s => s);
            }
        }

        public AutoSequenceViewModel(AutoSequenceConfiguration autoSequence) : base(autoSequence)
        {
            // The constructor sets the caption only when both parts are already present. Otherwise
            // it stays unset until the setters assign it.
            if (!string.IsNullOrEmpty(EntityDef)
                && !string.IsNullOrEmpty(AttributeName))
            {
                this.DisplayName = string.Join(".", new string[] { EntityDef, AttributeName });
            }
        }

        protected override void OnInitializeViewModel()
        {
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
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
            // The attribute combo re-reads AttributeNames whenever EntityDef changes. It is
            // visible only while EntityDef is non-empty, which matches the empty list
            // AttributeNames gives without one.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor(this, a => a.EntityDef,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList))
                    .WithEditor(this, a => a.AttributeName,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => AttributeNames).WithRefresh(this, vm => vm.EntityDef).WithVisibilityConditional(() => !string.IsNullOrEmpty(EntityDef), this, vm => vm.EntityDef)));
        }
    }
}
