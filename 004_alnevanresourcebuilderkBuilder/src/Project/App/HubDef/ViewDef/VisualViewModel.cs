/*
 * Base view model for visuals inside a view definition, exposing width and label-width settings
 * that write through to the resource and mark it dirty. Selecting a visual forwards it to the
 * nearest ViewDefViewModel ancestor, which keeps a single selection. The display name appends the
 * resource's spaced type name except for view definitions, and new or cloned visuals are created
 * through the resource registry.
 */
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    public abstract class VisualViewModel : ResourceViewModel<Visual>, IVisualViewModel, ICloneableViewModel
    {
        protected bool _visualIsSelected;

        public override string DisplayName
        {
            get => base.DisplayName;
            set
            {
                var type = Resource.Type;

                // View definitions show the plain name; any other type gets its spaced type in
                // brackets, so a value of "Title" becomes "Title (" + spaced type + ")" and an
                // empty value becomes just the bracketed type.
                if (type == "ViewDef")
                    base.DisplayName = value;
                else
                {
                    type = type.ToPascalCaseSpaced();

                    if (!string.IsNullOrEmpty(value))
                        base.DisplayName = value + " (" + type + ")";
                    else
                        base.DisplayName = "(" + type + ")";
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Visual.png");

        [Browsable(false)]
        public virtual bool VisualIsSelected
        {
            get => _visualIsSelected;
            set
            {
                _visualIsSelected = value;

                // Only selection is forwarded to the ancestor definition; clearing the flag leaves
                // the definition's SelectedVisual unchanged.
                if (value)
                    this.GetAncestorViewModel<ViewDefViewModel>().SelectedVisual = this;

                NotifyOfPropertyChange(nameof(VisualIsSelected));
            }
        }

        [DisplayName("Data Tag"), Browsable(false)]
        public string DataTag => Resource.DataTag();

        [DisplayName("Label Maximum Width")]
        public string LabelMaxWidth
        {
            get => Resource.LabelMaxWidth();
            set
            {
                // Writes only on an actual change, so reassigning the same text does not mark the
                // resource dirty; the other width settings follow the same rule.
                if (Resource.LabelMaxWidth() != value)
                {
                    Resource.LabelMaxWidth(value);
                    DirtyNotifyOfPropertyChange(nameof(LabelMaxWidth));
                }
            }
        }

        [DisplayName("Label Minimum Width")]
        public string LabelMinWidth
        {
            get => Resource.LabelMinWidth();
            set
            {
                if (Resource.LabelMinWidth() != value)
                {
                    Resource.LabelMinWidth(value);
                    DirtyNotifyOfPropertyChange(nameof(LabelMinWidth));
                }
            }
        }

        [DisplayName("Minimum Width")]
        public string MinWidth
        {
            get => Resource.MinWidth();
            set
            {
                if (Resource.MinWidth() != value)
                {
                    Resource.MinWidth(value);
                    DirtyNotifyOfPropertyChange(nameof(MinWidth));
                }
            }
        }

        [DisplayName("Maximum Width")]
        public string MaxWidth
        {
            get => Resource.MaxWidth();
            set
            {
                if (Resource.MaxWidth() != value)
                {
                    Resource.MaxWidth(value);
                    DirtyNotifyOfPropertyChange(nameof(MaxWidth));
                }
            }
        }

        public ICollectionViewModel<IResourceViewModel<Visual>> Visuals { get; protected set; }

        public VisualViewModel(Visual visual) : base(visual) { }

        public virtual void AddInheritedProperties(InspectableObjectBuilder builder, IVisualViewModel visual)
        {
        }

        /// <summary>
        /// A single click only marks the visual as selected, while a double click hands it to the
        /// nearest ProjectViewModel ancestor to open.
        /// </summary>
        public void Selected(bool open)
        {
            if (!open)
            {
                VisualIsSelected = true;

                return;
            }

            this.GetAncestorViewModel<ProjectViewModel>().Open(this);
        }

        /// <summary>
        /// The registry picks the view model type that matches the given visual.
        /// </summary>
        public static IResourceViewModel<Visual> OnNewVisual(Visual visual) => ResourceRegistry<IResourceViewModel<Visual>, Visual>.Create(visual);

        /// <summary>
        /// The parent argument is ignored; the clone wraps a new visual built by the factory from
        /// cloned properties.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent) => (ViewModel)OnNewVisual(VisualFactory.Create(Resource.Properties.Clone())); 
    }
}
