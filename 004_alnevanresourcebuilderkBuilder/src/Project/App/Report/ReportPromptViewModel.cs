/*
 * Backs a prompt that picks a report type and an entity definition. The types list every
 * ReportTypeEnum value ordered by name, the entity definitions come from the caller, and OK is
 * enabled only once an entity definition is chosen.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.report.enums;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    public class ReportPromptViewModel : PromptViewModel
    {
        private ReportTypeEnum _selectedType;
        private string _selectedEntityDef;

        public IEnumerable<ReportTypeEnum> Types { get; private set; }
        public ReportTypeEnum SelectedType
        {
            get => _selectedType;
            set { _selectedType = value; NotifyOfPropertyChange(); }
        }

        public IEnumerable<string> EntityDefs { get; private set;}
        public string SelectedEntityDef
        {
            get => _selectedEntityDef;
            // IsOKEnabled is computed from this value, so it must be notified here too, or
            // bindings keep a stale OK state.
            set { _selectedEntityDef = value; NotifyOfPropertyChange(); NotifyOfPropertyChange(nameof(IsOKEnabled)); }
        }

        public bool IsOKEnabled => !string.IsNullOrEmpty(SelectedEntityDef);

        public ReportPromptViewModel(IEnumerable<string> entityDefs)
        {
            Types = ((ReportTypeEnum[]) System.Enum.GetValues(typeof(ReportTypeEnum))).Cast<ReportTypeEnum>().OrderBy(t => t.ToString());
            EntityDefs = entityDefs;
            SelectedType = ReportTypeEnum.ListingWithSearch;
        }
    }
}
