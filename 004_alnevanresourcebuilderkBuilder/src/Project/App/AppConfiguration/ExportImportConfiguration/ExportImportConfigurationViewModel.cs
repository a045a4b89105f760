/*
 * Presents the export and import configuration as a tree node with a fixed name, a nullable
 * workflow flag and a child collection of document sheets. The constructor adds a Remove menu item
 * that hands the removal to the parent. It also wraps Resource.DocumentSheets in a collection node
 * that has an "Add Document Sheet..." menu. That menu asks for a valid name and appends a new,
 * otherwise empty DocumentSheets resource under that name.
 */
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets;
using System;
using System.Collections.Generic;
using IoC = Caliburn.Micro.IoC;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration
{
    public class ExportImportConfigurationViewModel : ResourceViewModel<alnevan.galnelio.configuration.ExportImportConfiguration>
    {
        /// <summary>
        /// The name is constant and assignments are discarded. ReadOnly marks it as not editable in
        /// the inspector.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public override string Name { get { return "Export Import Configuration"; } set { } }
        public override Uri IconSource { get { return ImageSourceHelper.GetResource("ExportImportConfiguration.png"); } }
        public override bool CanOpen { get { return false; } }

        #region Import New Items Require Workflow Property

        [System.ComponentModel.DisplayName("Import New Items Require Workflow")]
        public bool? ImportNewItemsRequireWorkflow
        {
            get
            {
                // ToNullableBoolean turns the stored value into the nullable form shown in the
                // editor.
                return Resource.ImportNewItemsRequireWorkflow.ToNullableBoolean();
            }
            set
            {
                // The incoming value is converted with ToBooleanType before the comparison. A
                // value that converts to what is already stored therefore changes nothing and does
                // not mark the resource dirty.
                if (Resource.ImportNewItemsRequireWorkflow != value.ToBooleanType())
                {
                    Resource.ImportNewItemsRequireWorkflow = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange("ImportNewItemsRequireWorkflow");
                }
            }
        }

        #endregion // Import New Items Require Workflow Property

        #region DocumentSheets Property

        // the models children to track user added things
        public CollectionViewModel<DocumentSheetsViewModel> DocumentSheets { get; private set; } = null;

        #endregion // DocumentSheets Property

        /// <summary>
        /// Unlike DocumentSheetsViewModel, this class adds its Remove item in the constructor
        /// rather than in OnInitializeViewModel. The lambdas still read ParentViewModel only when
        /// they run.
        /// </summary>
        public ExportImportConfigurationViewModel(alnevan.galnelio.configuration.ExportImportConfiguration exportImportConfiguration):
            base(exportImportConfiguration)
        {
            // tree item menu
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) }); 

            // create the Document Sheets view model to track the document sheets children
            DocumentSheets = new ResourceCollectionViewModel<DocumentSheetsViewModel, alnevan.galnelio.configuration.DocumentSheets>("DocumentSheets.png", Resource.DocumentSheets, ds => new DocumentSheetsViewModel(ds)) { DisplayName = "Document Sheets" };
            // Each node built by the factory wraps one existing DocumentSheets resource.
            DocumentSheets.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Document Sheet...", ExecuteAction = () => AddDocumentSheets() });
            this.Children.Add(DocumentSheets);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// ShowInput is given IsValidName as its validator. A null or empty result, such as a
        /// cancelled prompt, adds nothing.
        /// </summary>
        private void AddDocumentSheets()
        {
            string name = alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ShowInput("New Document Sheet", "Enter a name for the document sheet:", "The name of the document sheet is invalid.", n => alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
                this.DocumentSheets.Children.Add(new DocumentSheetsViewModel(new alnevan.galnelio.configuration.DocumentSheets() { Name = name }));
        }


    }
}
