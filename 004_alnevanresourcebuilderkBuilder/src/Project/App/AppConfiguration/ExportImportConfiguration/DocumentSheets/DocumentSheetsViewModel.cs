/*
 * Presents one document sheets configuration resource as a tree node whose name can be renamed and
 * whose children are its sheets. The constructor wraps Resource.Sheets in a collection node that
 * has an "Add Sheet..." menu. That menu opens a prompt for a legacy data source and builds a sheet
 * with one field per select column of that source. A Remove menu item is added at initialization
 * and hands the removal to the parent node. Cloning wraps a new resource built from this one.
 */
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets
{
   public class DocumentSheetsViewModel : ResourceViewModel<alnevan.galnelio.configuration.DocumentSheets>, ICloneableViewModel
    {
        #region Name Property

        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                // An unchanged name returns early, so it skips validation and does not mark the
                // resource dirty.
                if (Resource.Name != value)
                {
                    // An invalid name throws before anything is written, so Resource.Name,
                    // DisplayName and the dirty state all stay as they were.
                    if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");
                    Resource.Name = value;
                    // The tree label follows the resource name.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }
        #endregion // Name Property

        public override Uri IconSource { get { return ImageSourceHelper.GetResource("DocumentSheets.png"); } }
        public override bool CanOpen { get { return false; } }

        #region Sheets Property

        public CollectionViewModel<SheetViewModel> Sheets { get; private set; }

        #endregion // Sheets Property

        /// <summary>
        /// The collection node builds one SheetViewModel for each Sheet in Resource.Sheets. Adding
        /// it to Children places the "Sheets" node under this one.
        /// </summary>
        public DocumentSheetsViewModel(alnevan.galnelio.configuration.DocumentSheets documentSheets) : base(documentSheets)
        {
            // create the sheets view model to track the sheets children
            Sheets = new ResourceCollectionViewModel<SheetViewModel, alnevan.galnelio.configuration.Sheet>("Sheet.png", Resource.Sheets, s => new SheetViewModel(s)) { DisplayName = "Sheets" };
            Sheets.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Sheet...", ExecuteAction = () => AddSheet() });
            this.Children.Add(Sheets);

        }

        /// <summary>
        /// The Remove lambdas read ParentViewModel only when the item is shown or run, so the
        /// parent does not need to be known when the item is added here.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            // tree item menu
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        /// <summary>
        /// Does nothing unless the prompt is accepted. Otherwise it looks up the chosen legacy data
        /// source by name, builds a project-global sheet from it and appends the sheet to Sheets.
        /// </summary>
        private void AddSheet()
        {
            var prompt = new SheetPromptViewModel(App);
            Shell.ShowInput("New Sheet", null, "The data source is required.", null, prompt, null);
            // Accepted is read right after ShowInput returns. A false value leaves Sheets
            // unchanged.
            if (prompt.Accepted)
            {
                string ds = prompt.SelectedDataSource;
                var uiService = Caliburn.Micro.IoC.Get<alnevan.resourcebuilder.kBuilder.Services.UIService>();
                uiService.SetBusyUntilIdle();
                var res = Shell.ApplicationService.GetResourceByName<alnevan.galnelio.datasource.LegacyDataSource>(ds, App.Resource, a => a.DataSources().OfType<alnevan.galnelio.datasource.LegacyDataSource>(), r => r.Name());
                // EntityDefName comes from the first From entry, so the data source needs at least
                // one, because First throws on an empty sequence.
                var newSheet = new SheetViewModel(new alnevan.galnelio.configuration.Sheet() { DataSource = ds, EntityDefName = res.DataSource().From.First().EntityDef, DataSourceScope = alnevan.galnelio.data.PartitionScope.ProjectGlobal });
                // add all datasource select columns as fields
                foreach (var select in res.DataSource().Select)
                {
                    // Each select name is passed through DequalifyIfNecessary and stored as the
                    // field's Attribute. Fields are added in select order, one per select.
                    var name = alnevan.galnelio.utility.ObjectNameHelper.DequalifyIfNecessary(select.Name);
                    newSheet.Fields.Children.Add(new Sheet.Field.FieldViewModel(new alnevan.galnelio.configuration.Field() { Attribute = name }));
                }
                Sheets.Children.Add(newSheet);
            }
        }

        #region ICloneableViewModel Methods

        /// <summary>
        /// The parent argument is ignored. The copy is a new view model over a DocumentSheets
        /// constructed from this.Resource.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new DocumentSheetsViewModel(new alnevan.galnelio.configuration.DocumentSheets(this.Resource));
        }

        #endregion // ICloneableViewModel Methods
    }
}
