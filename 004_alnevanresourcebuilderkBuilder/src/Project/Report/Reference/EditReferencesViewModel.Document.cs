/*
 * Provides a document in which the user ticks which apps an external report references. On
 * initialization it fetches app definitions behind a progress display and builds the candidate
 * list. Filter narrows the visible References, while _allReferences keeps every candidate, so
 * ticks survive filtering. OK closes the document and then applies the difference between the
 * ticks and the report's current references. Cancel only closes.
 */
using AppRepository.Client.Model;

using Caliburn.Micro;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference;

public class EditReferencesViewModel : Gemini.Framework.Document
{
    #region Fields

    /// <summary>
    /// UpdateReferences iterates this full set rather than References, so ticks on rows hidden by
    /// the filter are still applied.
    /// </summary>
    private IEnumerable<EditReferenceViewModel> _allReferences;
    private OwnerObservableCollection<EditReferenceViewModel> _references;
    private string _filter;

    #endregion

    #region Properties


    private ExternalReportViewModel ExternalReport { get; set; }

    public OwnerObservableCollection<EditReferenceViewModel> References
    {
        get => this._references;

        set
        {
            if (this._references != value)
            {
                this._references = value;
                this.NotifyOfPropertyChange(nameof(this.References));
            }
        }
    }

    public string Filter
    {
        get => this._filter;

        set
        {
            if (this._filter != value)
            {
                this._filter = value;
                this.NotifyOfPropertyChange(nameof(this.Filter));
                // The match is a case-insensitive substring test on Name. For example, the filter
                // "sal" keeps both "Sales" and "Wholesale".
                this.References = new OwnerObservableCollection<EditReferenceViewModel>(this._allReferences
                    .Where(r => r.Name.IndexOf(this.Filter, StringComparison.OrdinalIgnoreCase) >= 0));
            }
        }
    }

    #endregion

    public EditReferencesViewModel(ExternalReportViewModel externalReport)
    {
        this.ExternalReport = externalReport;
        this.DisplayName = "References";
    }

    protected override void OnInitialize()
    {
        var shell = IoC.Get<ShellViewModel>();
        var projectExplorer = IoC.Get<IProjectExplorer>();

        shell.ShowProgress("Application Definition List", "Fetching Application Definitions...", async () =>
        {
            // The Where keeps only "Main" release definitions whose name matches no project app.
            // The project apps are then appended as Definitions with only Name set, so each
            // project app appears once and keeps the default DevGroup.
            this._allReferences = (await shell.ApplicationService.GetAppDefinitionsAsync())
                .Where(d => d.ReleaseName == "Main"
                    && !projectExplorer.Project.Apps.Any(a => a.Name == d.Name))
                .Concat(projectExplorer.Project.Apps.Select(a => new Definition
                {
                    Name = a.Name
                }))
                .OrderBy(d => d.Name)
                .Select(d =>
                {
                    // A row starts ticked when the report already has a reference with the same
                    // name.
                    var isReference = this.ExternalReport.References
                        .FirstOrDefault(a => a.Name == d.Name) is not null;

                    return new EditReferenceViewModel(d.Name, d.DevGroup)
                    {
                        IsReferenceSelected = isReference
                    };
                })
                .ToArray();

            this.References = new OwnerObservableCollection<EditReferenceViewModel>(this._allReferences);
        });

        base.OnInitialize();
    }

    /// <summary>
    /// The document closes before the update starts. The progress display is used only when at
    /// least one new reference must be added, since additions await the service's AddReference.
    /// Removals alone run without it.
    /// </summary>
    public async void OK()
    {
        this.TryClose(true);

        var applicationService = IoC.Get<ApplicationService>();

        if (this._allReferences.Any(r => r.IsReferenceSelected && !this.ExternalReport.References.Any(a => a.Name == r.Name)))
        {
            IoC.Get<ShellViewModel>().ShowProgress("References", "Updating Application References...", async () =>
            {
                await this.UpdateReferences(applicationService);
            });
        }
        else
        {
            await this.UpdateReferences(applicationService);
        }
    }

    private async Task UpdateReferences(ApplicationService applicationService)
    {
        // For each candidate: if it is ticked and not yet referenced, it is added to the service
        // and to the report. If it is unticked and already referenced, its view model is removed
        // from the report. Otherwise it is left alone.
        foreach (var reference in this._allReferences)
        {
            var isExisting = this.ExternalReport.References.FirstOrDefault(a => a.Name == reference.Name) is not null;

            if (reference.IsReferenceSelected && !isExisting)
            {
                await applicationService.AddReference(reference.Name, reference.DevGroup);
                // The new node wraps an ExternalAppRef whose name is set through the fluent Name
                // call.
                this.ExternalReport.References.Children
                    .Add(new ReferenceViewModel(new alnevan.galnelio.reporting.external.ExternalAppRef().Name(reference.Name)));
            }
            else if (!reference.IsReferenceSelected && isExisting)
            {
                var referenceVM = this.ExternalReport.References
                    .FirstOrDefault(r => r.Name == reference.Name);

                this.ExternalReport.References.Children
                    .Remove(referenceVM);
            }
        }
    }

    public void Cancel()
    {
        this.TryClose(false);
    }
}
