/*
 * Serves as the common view model for visual elements of a view definition, built on the dynamic
 * view model machinery. Selecting a visual pushes it into the nearest enclosing ViewDefViewModel
 * as its SelectedVisual. Opening a visual makes it the active item of that view definition and
 * opens the definition document. When a visual is inspected, its nearest visual ancestor can add
 * properties through AddInheritedProperties; table containers use this to add grid placement
 * editors. Visuals whose type is a collection also get tree commands that prompt for a value and
 * copy it into a width setting of every direct child.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;
using MahApps.Metro.IconPacks;

using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.MetadataReview;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    public class DynamicVisualViewModel<T> : DynamicViewModel<T>, IVisualViewModel
        where T : Visual
    {
        #region Fields

        /// <summary>
        /// This is the backing field for VisualIsSelected. Because it is protected, subclasses can
        /// change it without triggering the setter's effect on the view definition.
        /// </summary>
        protected bool _visualIsSelected = false;

        #endregion

        #region Properties

        /// <summary>
        /// This explicit interface implementation exposes the typed resource as a plain Visual to
        /// code that works through IVisualViewModel.
        /// </summary>
        Visual IVisualViewModel.Resource => base.Resource;

        [Browsable(false)]
        public virtual bool VisualIsSelected
        {
            get { return _visualIsSelected; }
            set
            {
                // Only real changes are acted on. Selecting sets this visual as SelectedVisual on
                // the nearest ViewDefViewModel, which may be this object or any ancestor;
                // deselecting leaves SelectedVisual unchanged. The lookup result is used without a
                // null check, so a ViewDefViewModel must exist above a visual before it is
                // selected.
                if (_visualIsSelected != value)
                {
                    _visualIsSelected = value;

                    if (value)
                    {
                        this.GetThisOrAncestorViewModel<ViewDefViewModel>(int.MaxValue).SelectedVisual = this;
                    }

                    NotifyOfPropertyChange(nameof(VisualIsSelected));
                }
            }
        }

        public override bool CanOpen => true;

        /// <summary>
        /// This is the child collection registered under the name "Visuals", and the bulk-width
        /// commands iterate over it.
        /// </summary>
        public ICollectionViewModel<IResourceViewModel<Visual>> Visuals => this.GetCollection<IResourceViewModel<Visual>>(nameof(Visuals));

        #endregion

        #region Constructors

        public DynamicVisualViewModel(T model)
            : base(model)
        {
        }

        #endregion

        #region Lifecycle

        protected override void OnFirstInitializeViewModel()
        {
            // These commands are added only for visuals that can hold children. A null entry is
            // added ahead of them, and each command is enabled only while Visuals has at least one
            // child.
            if (CanAddVisual())
            {
                TreeMenuItems.Add(null);
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "SetChildMinWidths",
                    Label = "Set Child Minimum Widths",
                    CanExecuteAction = () => Visuals.GetChildren<IResourceViewModel<Visual>>().Any(),
                    ExecuteAction = SetChildMinWidths
                });
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "SetChildMaxWidths",
                    Label = "Set Child Maximum Widths",
                    CanExecuteAction = () => Visuals.GetChildren<IResourceViewModel<Visual>>().Any(),
                    ExecuteAction = SetChildMaxWidths
                });
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "SetChildLabelMaxWidths",
                    Label = "Set Child Label Maximum Widths",
                    CanExecuteAction = () => Visuals.GetChildren<IResourceViewModel<Visual>>().Any(),
                    ExecuteAction = SetChildLabelMaxWidths
                });
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "SetChildLabelMaxWidths",
                    Label = "Set Child Label Minimum Widths",
                    CanExecuteAction = () => Visuals.GetChildren<IResourceViewModel<Visual>>().Any(),
                    ExecuteAction = SetChildLabelMinWidths
                });
            }

            // The base first-initialization runs after this class's menu entries are in place.
            base.OnFirstInitializeViewModel();
        }

        #endregion

        #region Commands

        public override void Open()
        {
            // Open marks the UI busy until it is idle. It then looks up the view definition above
            // this visual; unlike the selection setter, this lookup does not consider the visual
            // itself.
            IoC.Get<UIService>().SetBusyUntilIdle();

            var viewDefViewModel = this.GetAncestorViewModel<ViewDefViewModel>(int.MaxValue);

            // ActiveViewModel is assigned before selection, and the document that opens is the
            // view definition, not this visual.
            viewDefViewModel.ActiveViewModel = this;
            VisualIsSelected = true;

            Shell.OpenDocument(viewDefViewModel);
        }

        /// <summary>
        /// When open is false, this only marks the visual selected. When open is true, it hands the
        /// visual to the enclosing ProjectViewModel's Open.
        /// </summary>
        public void Selected(bool open)
        {
            if (!open)
            {
                VisualIsSelected = true;
            }
            else
            {
                this.GetAncestorViewModel<ProjectViewModel>(int.MaxValue).Open(this);
            }
        }

        #endregion

        #region Behaviors

        /// <summary>
        /// This is a hook for container visuals: the default adds nothing. Overrides add editors
        /// that appear when one of their descendant visuals is inspected.
        /// </summary>
        public virtual void AddInheritedProperties(InspectableObjectBuilder builder, IVisualViewModel visual)
        {
        }

        /// <summary>
        /// The visual's own properties are built first. Then the nearest visual ancestor, if there
        /// is one, may append its own group; for example, a child of a TableViewModel gains a
        /// "Table" group.
        /// </summary>
        public override IInspectableObject ToInspectableObject()
        {
            var builder = CreateInspectableObjectBuilder();

            this.GetAncestorViewModel<IVisualViewModel>(int.MaxValue)?.AddInheritedProperties(builder, this);

            return builder.ToInspectableObject();
        }

        /// <summary>
        /// By default, child commands are offered only when the dynamic type describes a
        /// collection.
        /// </summary>
        protected virtual bool CanAddVisual() => GetCustomType().IsCollection;

        /// <summary>
        /// When the runtime type is exactly this generic class, a new DynamicType&lt;T&gt; replaces
        /// _customType on every call before the base lookup. Subclasses skip this step and go
        /// straight to the base.
        /// </summary>
        protected override DynamicType<T> GetCustomType()
        {
            if (GetType() == typeof(DynamicVisualViewModel<T>))
                _customType = new DynamicType<T>();

            return base.GetCustomType();
        }

        /// <summary>
        /// An empty or null input aborts. Otherwise the text is applied unchanged to each direct
        /// child: dynamic children receive it by the property name "MinWidth", VisualViewModel
        /// children receive it through the property, and any other child is skipped. The dynamic
        /// test comes first, so a child matching both takes the dynamic path.
        /// </summary>
        private void SetChildMinWidths()
        {
            var minWidth = Shell.ShowInput("Child Minimum Widths", "Enter minimum width:", "The minimum width is required.");
            if (!string.IsNullOrEmpty(minWidth))
            {
                foreach (var child in Visuals.Children)
                {
                    if (child is IDynamicViewModel dynamicChild)
                    {
                        dynamicChild.SetPropertyValue("MinWidth", minWidth);
                    }
                    else if (child is VisualViewModel visualChild)
                    {
                        visualChild.MinWidth = minWidth;
                    }
                }
            }
                
        }

        /// <summary>
        /// This follows the same prompt-and-copy rules as SetChildMinWidths, but for MaxWidth.
        /// </summary>
        private void SetChildMaxWidths()
        {
            var maxWidth = Shell.ShowInput("Child Maximum Widths", "Enter maximum width:", "The maximum width is required.");
            if (!string.IsNullOrEmpty(maxWidth))
            {
                foreach (var child in Visuals.Children)
                {
                    if (child is IDynamicViewModel dynamicChild)
                    {
                        dynamicChild.SetPropertyValue("MaxWidth", maxWidth);
                    }
                    else if (child is VisualViewModel visualChild)
                    {
                        visualChild.MaxWidth = maxWidth;
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same prompt-and-copy rules as SetChildMinWidths, but for LabelMaxWidth.
        /// </summary>
        private void SetChildLabelMaxWidths()
        {
            var labelMaxWidth = Shell.ShowInput("Child Label Maximum Widths", "Enter label maximum width:", "The label maximum width is required.");
            if (!string.IsNullOrEmpty(labelMaxWidth))
            {
                foreach (var child in Visuals.Children)
                {
                    if (child is IDynamicViewModel dynamicChild)
                    {
                        dynamicChild.SetPropertyValue("LabelMaxWidth", labelMaxWidth);
                    }
                    else if (child is VisualViewModel visualChild)
                    {
                        visualChild.LabelMaxWidth = labelMaxWidth;
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same prompt-and-copy rules as SetChildMinWidths, but for LabelMinWidth.
        /// </summary>
        private void SetChildLabelMinWidths()
        {
            var labelMinWidth = Shell.ShowInput("Child Label Minimum Widths", "Enter label minimum width:", "The label minimum width is required.");
            if (!string.IsNullOrEmpty(labelMinWidth))
            {
                foreach (var child in Visuals.Children)
                {
                    if (child is IDynamicViewModel dynamicChild)
                    {
                        dynamicChild.SetPropertyValue("LabelMinWidth", labelMinWidth);
                    }
                    else if (child is VisualViewModel visualChild)
                    {
                        visualChild.LabelMinWidth = labelMinWidth;
                    }
                }
            }
        }

        #endregion
    }
}
