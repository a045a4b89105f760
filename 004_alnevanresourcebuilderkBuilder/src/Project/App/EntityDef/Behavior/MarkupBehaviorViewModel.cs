/*
 * Exposes a markup behavior's settings for editing and writes each change straight through to the
 * underlying MarkupBehavior resource. Each setter first compares with the resource's current
 * value, so the resource is written and the node marked dirty only on a real change. The three
 * path properties are hidden from the default grid by Browsable(false).
 * CreateInspectableObjectBuilder adds them back with path editors seeded from the enclosing entity
 * definition, while Enabled and CalculationTemplate keep the default editors.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Editors;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Behavior
{
    public class MarkupBehaviorViewModel : PersistBehaviorViewModel
    {
        #region Properties

        /// <summary>
        /// Narrows the base resource to MarkupBehavior; the cast holds because the only constructor
        /// accepts a MarkupBehavior.
        /// </summary>
        new public alnevan.galnelio.hub.behavior.MarkupBehavior Resource
        {
            get { return (alnevan.galnelio.hub.behavior.MarkupBehavior)base.Resource; }
        }

        public bool Enabled
        {
            get { return Resource.Enabled(); }
            set
            {
                // Example: setting Enabled to false when it is already false skips both the write
                // and DirtyNotifyOfPropertyChange, leaving the dirty state as it was.
                if (Resource.Enabled() != value)
                {
                    Resource.Enabled(value);
                    DirtyNotifyOfPropertyChange(nameof(Enabled));
                }
            }
        }

        /// <summary>
        /// Hidden from the default grid so that it is edited only through the path editor that
        /// CreateInspectableObjectBuilder adds.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Items Path")]
        public string ItemsPath
        {
            get { return Resource.ItemsPath(); }
            set
            {
                if (Resource.ItemsPath() != value)
                {
                    Resource.ItemsPath(value);
                    DirtyNotifyOfPropertyChange(nameof(ItemsPath));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Markups Path")]
        public string MarkupsPath
        {
            get { return Resource.MarkupsPath(); }
            set
            {
                if (Resource.MarkupsPath() != value)
                {
                    Resource.MarkupsPath(value);
                    DirtyNotifyOfPropertyChange(nameof(MarkupsPath));
                }
            }
        }

        /// <summary>
        /// Unlike the path properties, this stays browsable and is edited with the grid's default
        /// string editor.
        /// </summary>
        [DisplayName("Calculation Template")]
        public string CalculationTemplate
        {
            get { return Resource.CalculationTemplate(); }
            set
            {
                if (Resource.CalculationTemplate() != value)
                {
                    Resource.CalculationTemplate(value);
                    DirtyNotifyOfPropertyChange(nameof(CalculationTemplate));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Summary Path")]
        public string SummaryPath
        {
            get { return Resource.SummaryPath(); }
            set
            {
                if (Resource.SummaryPath() != value)
                {
                    Resource.SummaryPath(value);
                    DirtyNotifyOfPropertyChange(nameof(SummaryPath));
                }
            }
        }

        #endregion Properties

        #region Construction

        public MarkupBehaviorViewModel(alnevan.galnelio.hub.behavior.MarkupBehavior markupBehavior) : base(markupBehavior)
        {
        }

        #endregion Construction

        /// <summary>
        /// Extends the base inspector with path editors for ItemsPath, MarkupsPath and SummaryPath
        /// in the general group. Each editor gets its own PathEditorViewModel, seeded with a single
        /// composite object name built from App.RootName and the ancestor entity definition's name.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Get parent.
            EntityDefViewModel entityDef = this.GetAncestorViewModel<EntityDefViewModel>();

            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor<MarkupBehaviorViewModel, string, PathEditorViewModel>(
                        this,
                        a => a.ItemsPath,
                        new PathEditorViewModel(App, new[] { ObjectNameHelper.CreateCompositeObjectName(App.RootName, entityDef.Name) }))
                    .WithEditor<MarkupBehaviorViewModel, string, PathEditorViewModel>(
                        this,
                        a => a.MarkupsPath,
                        new PathEditorViewModel(App, new[] { ObjectNameHelper.CreateCompositeObjectName(App.RootName, entityDef.Name) }))
                    .WithEditor<MarkupBehaviorViewModel, string, PathEditorViewModel>(
                        this,
                        a => a.SummaryPath,
                        new PathEditorViewModel(App, new[] { ObjectNameHelper.CreateCompositeObjectName(App.RootName, entityDef.Name) })));
        }
    }
}
