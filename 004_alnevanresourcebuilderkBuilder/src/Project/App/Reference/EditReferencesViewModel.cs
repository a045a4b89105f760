/*
 * Drives a dialog for choosing which other applications an AppViewModel references. On initialize
 * it fetches remote application definitions under a progress display and merges them with the
 * project's own apps into one sorted list of EditReferenceViewModel rows. Filter narrows the
 * visible list, and OK compares each row's selection with the app's current references. Selected
 * rows that are missing are added, and unselected rows that exist are removed. `_allReferences` is
 * shared by all three steps and stays null until the fetch finishes.
 */
using Caliburn.Micro;
using Gemini.Framework;
using alnevan.galnelio.app;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppRepository.Client.Model;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Reference
{
    public class EditReferencesViewModel : Document
    {
        /// <summary>
        /// Full unfiltered list; References holds the subset currently shown.
        /// </summary>
        private IEnumerable<EditReferenceViewModel> _allReferences;
        private OwnerObservableCollection<EditReferenceViewModel> _references;
        private string _filter;

        private AppViewModel App { get; set; }

        public OwnerObservableCollection<EditReferenceViewModel> References
        {
            get { return _references; }
            set
            {
                if (_references != value)
                {
                    _references = value;
                    NotifyOfPropertyChange(() => References);
                }
            }
        }

        public string Filter
        {
            get { return _filter; }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    NotifyOfPropertyChange(() => Filter);
                    // A case-insensitive substring match on Name, so "ab" keeps "TabApp". A new
                    // collection replaces the old one instead of being edited in place.
                    References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences.Where(r => r.Name.IndexOf(Filter, StringComparison.OrdinalIgnoreCase) >= 0));
                }
            }
        }

        public EditReferencesViewModel(AppViewModel app)
        {
            App = app;
            DisplayName = "References";
        }

        protected override void OnInitialize()
        {
            var shell = IoC.Get<ShellViewModel>();
            var projectExplorer = IoC.Get<IProjectExplorer>();

            shell.ShowProgress("Application Definition List", "Fetching Application Definitions...", async () =>
            {
                // The row list is built from two sources. The first is remote definitions on the
                // "Main" release whose names are not already project apps. The second is every
                // project app, turned into a Definition with only a Name and so no DevGroup. The
                // edited app itself is dropped, and the rest are sorted by name. Example: project
                // apps A and B, editing A, remote definitions A and C on Main and D on another
                // release. The rows are B and C.
                var allDefinitionsFromErp = await shell.ApplicationService.GetAppDefinitionsAsync();
                _allReferences = allDefinitionsFromErp.Where(d => d.ReleaseName == "Main" && !projectExplorer.Project.Apps.Any(a => a.Name == d.Name))
                                                      .Concat(projectExplorer.Project.Apps.Select(a => new Definition { Name = a.Name }))
                                                      .Where(a => a.Name != App.Name)
                                                      .OrderBy(d => d.Name)
                                                      .Select(d =>
                                                      {
                                                          // A row starts selected when the app's resource
                                                          // already has an AppRef whose Ref equals the row
                                                          // name.
                                                          bool isSelected = App.Resource.Apps.FirstOrDefault(a => a.Ref == d.Name) != null;

                                                          return new EditReferenceViewModel(d.Name, d.DevGroup) { IsReferenceSelected = isSelected };
                                                      })
                                                      .ToArray();

                // _allReferences is only set once this async callback finishes, so Filter before
                // then works on null and OK before then changes nothing.
                References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences); ;
            });

            base.OnInitialize();
        }

        public async void OK()
        {
            // The dialog closes first; the reference changes then run against the stored rows.
            TryClose(true);
            if (_allReferences == null)
                return;
            var applicationService = IoC.Get<ApplicationService>();

            // Only additions go through the service, so the progress display is shown only when at
            // least one selected row is not yet referenced. A pass that only removes runs
            // directly.
            if (_allReferences.Any(r => r.IsReferenceSelected && !App.Resource.Apps.Any(a => a.Ref == r.Name)))
            {
                IoC.Get<ShellViewModel>().ShowProgress("References", "Updating Application References...", async () =>
                {
                    await UpdateReferences(applicationService);
                });
            }
            else
            {
                await UpdateReferences(applicationService);
            }
        }

        /// <summary>
        /// Walks every row, not just the filtered ones. It compares the selection flag with whether
        /// the app resource already has that Ref, and changes only the rows where the two differ.
        /// </summary>
        private async Task UpdateReferences(ApplicationService applicationService)
        {
            foreach (var reference in _allReferences)
            {
                var added = App.Resource.Apps.FirstOrDefault(app => app.Ref == reference.Name) != null;

                if (reference.IsReferenceSelected && !added)
                {
                    // The service call is awaited before the tree node is added, so a failed call
                    // adds no node.
                    await applicationService.AddReference(reference.Name, reference.DevGroup);
                    App.References.Children.Add(new ReferenceViewModel(new AppRef { Ref = reference.Name }));
                }
                else if (!reference.IsReferenceSelected && added)
                {
                    // The node is found by Name among the References children and then removed.
                    var referenceViewModel = App.References.FirstOrDefault(r => r.Name == reference.Name);
                    App.References.Children.Remove(referenceViewModel);
                }
            }

        }
        public void Cancel()
        {
            TryClose(false);
        }
    }
}
