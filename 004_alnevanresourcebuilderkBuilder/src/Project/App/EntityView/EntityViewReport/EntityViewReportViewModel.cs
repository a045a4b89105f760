using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityView.EntityViewReport
{
    /// <summary>
    /// Represents a view model that contains the entity related information for a entity view.
    /// </summary>
    public class EntityViewReportViewModel : ResourceViewModel<alnevan.galnelio.entity.EntityViewReport>, ICloneableViewModel
    {
        /// <summary>
        /// Gets or sets the name of <see cref="EntityViewReportViewModel"/>.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        /// <summary>
        /// Gets the icon of <see cref="EntityViewReportViewModel"/>.
        /// </summary>
        public override Uri IconSource => ImageSourceHelper.GetResource("EntityViewReport.png");

        /// <summary>
        /// Gets a value that indicates whether can open this <see cref="EntityViewReportViewModel"/>.
        /// </summary>
        public override bool CanOpen => false;

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        [Browsable(false)]
        public string Report
        {
            // Report is hidden from the default property grid and is edited only through the combo
            // box added in CreateInspectableObjectBuilder, which offers the app's report list plus
            // an empty entry.
            get => Resource.Report;
            set
            {
                if (Resource.Report != value)
                {
                    Resource.Report = value;
                    // This node has no name of its own, since Name always returns null, so the
                    // tree label follows the chosen report and changes whenever the report
                    // changes.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="CollectionViewModel{ConditionalViewModel}"/> that represents a collection of <see cref="ConditionalViewModel"/>.
        /// </summary>
        public CollectionViewModel<ConditionalViewModel> Where { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityViewReportViewModel"/> class.
        /// </summary>
        /// <param name="entityViewReport">A instance of <see cref="alnevan.galnelio.entity.EntityViewReport"/> that initializes the <see cref="EntityViewReportViewModel"/>.</param>
        public EntityViewReportViewModel(alnevan.galnelio.entity.EntityViewReport entityViewReport)
            : base(entityViewReport)
        {
            // Conditions stay in the order they were added rather than being sorted, because
            // IsSortedCollection is false. The collection wraps Resource.Where, so adding or
            // removing a child changes the report's own list.
            Where = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.Where, c => new ConditionalViewModel(c)) { DisplayName = "Where", IsSortedCollection = false };
            Where.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Conditional...", ExecuteAction = AddWhere });
            this.Children.Add(Where);
        }

        #endregion

        #region Initializing/Uninitializing

        /// <inheritdoc />
        protected override void OnInitializeViewModel()
        {
            // The label is set during initialization as well as in the Report setter, so a report
            // loaded from data shows its report name before anyone edits it.
            this.DisplayName = this.Report;

            // The Remove command relies on ParentViewModel, so it is added here at initialization
            // rather than in the constructor, where the parent may not be set yet.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        /// <inheritdoc />
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        #endregion

        #region Inspector

        /// <summary>
        /// Creates the default inspectable object builder.
        /// </summary>
        /// <returns>An instance of <see cref="InspectableObjectBuilder"/> that represents the default inspectable object builder for this view model.</returns>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, a => a.Report, new ComboBoxEditorViewModel<string, IEnumerable<string>>(AppResources, () => AppResources.ReportList).IncludeEmpty()));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds conditional.
        /// </summary>
        private void AddWhere()
        {
            // ShowInput keeps asking until IsValidName accepts the name, and it returns null or
            // empty when the user cancels. In that case nothing is added.
            var name = kBuilder.Core.ViewModel.Shell.ShowInput("New Conditional", "Enter a name for the conditional:", "The name of the conditional is invalid.", n => kBuilder.Core.ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                Where.Children.Add(new ConditionalViewModel(new Conditional { Name = name }));
            }
        }

        #endregion

        #region ICloneableViewModel Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <param name="parent">The new parent view model.</param>
        /// <returns>A new instance of <see cref="ViewModel"/> that clones this instance.</returns>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Only the resource is copied. Passing the copy through the constructor rebuilds the
            // Where collection from it, and the new parent is left for the caller to attach.
            var clonedEntityViewReport = new alnevan.galnelio.entity.EntityViewReport(Resource);
            return new EntityViewReportViewModel(clonedEntityViewReport);
        }

        #endregion
    }
}
