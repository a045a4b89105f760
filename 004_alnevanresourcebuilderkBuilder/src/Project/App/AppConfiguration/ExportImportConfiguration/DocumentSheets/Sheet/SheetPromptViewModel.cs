/*
 * Prompt model for picking the legacy data source of a new sheet. At construction it takes the
 * list of names from the app's LegacyDataSourceList. It copies every selection into the base
 * prompt's Input, so the prompt's input handling sees the chosen name.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.Collections.Generic;
using ObjectNameHelper = alnevan.galnelio.utility.ObjectNameHelper;


namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet
{
    public class SheetPromptViewModel : PromptViewModel
    {
        #region DataSources Property

        public IEnumerable<string> DataSources { get; private set; }

        #endregion // DataSources Property

        #region SelectedDataSource Property

        private string _selectedDataSource = null;
        public string SelectedDataSource
        {
            get { return _selectedDataSource; }
            set
            {
                // Setting the selection also sets Input, so choosing null or another source clears
                // or replaces Input as well.
                _selectedDataSource = value;
                Input = value;
                this.NotifyOfPropertyChange("SelectedDataSource");
            }
        }
        #endregion // SelectedDataSource Property

        public SheetPromptViewModel( AppViewModel app)
        {
            DataSources = app.LegacyDataSourceList;
        }
    }
}
