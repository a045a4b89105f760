/*
 * Wraps a hub query in a dynamic view model and adds a "Generate Ad-Hoc" tree menu entry. That
 * entry serializes the query to indented JSON, puts the text on the clipboard and then shows a
 * confirmation message.
 */
using Caliburn.Micro;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.query;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Newtonsoft.Json;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query
{
    public class QueryViewModel : DynamicViewModel<alnevan.galnelio.hub.query.Query>
    {
        public QueryViewModel(alnevan.galnelio.hub.query.Query model)
            : base(model)
        {
            TreeMenuItems.Add(new Core.TreeItemMenuViewModel
            {
                Name = "GenerateAdHoc",
                Label = "Generate Ad-Hoc...",
                ExecuteAction = GenerateAdHoc
            });
        }

        private void GenerateAdHoc()
        {
            // Newtonsoft.Json serializes the wrapped resource itself, and Formatting.Indented
            // makes the text multi-line.
            var adHoc = JsonConvert.SerializeObject(Resource, Formatting.Indented);
            // The clipboard service is resolved from the Caliburn.Micro IoC container on each
            // call.
            IoC.Get<Services.WindowsClipboardService>().SetText(adHoc);
            ViewModel.Shell.ShowMessage("Query", "Ad-Hoc generated to the Windows Clipboard.");
        }
    }
}
