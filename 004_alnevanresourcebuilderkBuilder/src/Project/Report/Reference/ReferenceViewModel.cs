/*
 * Shows one external app reference of a report as a tree node. On initialization it resolves the
 * referenced app: through ApplicationService.AddReference when the reference carries no entity
 * schemas, or by building the app from those schemas. It also listens for app load events so the
 * resolved app follows later loads and unloads by name. The icon switches to a broken-reference
 * image whenever no app is resolved. Both uninitialization and the Remove menu item call
 * RemoveReference with this node's name.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.galnelio.app;
using alnevan.galnelio.reporting.external;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.ComponentModel;
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference;

public class ReferenceViewModel : ResourceViewModel<ExternalAppRef>, Caliburn.Micro.IHandle<AppLoadEventMessage>
{
    private galnelio.app.App _appFromReferenceApp;
    private bool _isReferenceSelected;

    public galnelio.app.App AppFromReferenceApp
    {
        get => this._appFromReferenceApp;
        set
        {
            // There is no equality check here; every assignment also re-raises IconSource and
            // DisplayName, which depend on the resolved app.
            this._appFromReferenceApp = value;

            this.NotifyOfPropertyChange(nameof(this.AppFromReferenceApp));
            this.NotifyOfPropertyChange(nameof(IconSource));
            this.NotifyOfPropertyChange(nameof(DisplayName));

        }
    }

    [ReadOnly(true)]
    public override string Name
    {
        get => this.Resource.Name();
        // Assignments are ignored, so the name always comes from the wrapped reference.
        set { }
    }

    public override Uri IconSource
    {
        get => this.AppFromReferenceApp is null
            ? ImageSourceHelper.GetResource("BrokenReference.png")
            : ImageSourceHelper.GetResource("Reference.png");
    }

    public override bool CanOpen => false;

    [Browsable(false)]
    public bool IsReferenceSelected
    {
        get => this._isReferenceSelected;

        set
        {
            if (this._isReferenceSelected != value)
            {
                this._isReferenceSelected = value;
                this.DirtyNotifyOfPropertyChange(nameof(IsReferenceSelected));
            }
        }
    }

    public ReferenceViewModel(ExternalAppRef appReference) : base(appReference)
    {
    }

    protected override async void OnInitializeViewModel()
    {
        // The subscription is made before the await and is matched by Unsubscribe in
        // OnUninitializeViewModel.
        this.EventAggregator.Subscribe(this);

        this.TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => this.ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () =>
            {
                Shell.ApplicationService.RemoveReference(this.Name);
                this.ParentViewModel.Children.Remove(this);
            }
        });

        // Any failure is swallowed and leaves AppFromReferenceApp as it was, which shows the
        // broken-reference icon while it is null. The base initialization runs only after the
        // await completes.
        try
        {
            if (this.Resource.AppEntitySchemas() is null)
            {
                var appFromReference = await Shell.ApplicationService.AddReference(this.Name, this.App?.DevGroup);
                this.AppFromReferenceApp = appFromReference;
            }
            else
            {
                this.AppFromReferenceApp = this.Resource.AppEntitySchemas().CreateApp();
            }
        }
        catch { }

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        Shell.ApplicationService.RemoveReference(this.Name);
        this.EventAggregator.Unsubscribe(this);

        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// Only messages for an app with this node's name act. An unload clears the resolved app. Any
    /// other type stores the message's app and revalidates the owning App.
    /// </summary>
    public System.Threading.Tasks.Task HandleAsync(AppLoadEventMessage message, System.Threading.CancellationToken cancellationToken)
    {
        if (message.App.Name == this.Name)
        {
            if (message.Type == AppLoadEventMessage.AppLoadEventType.Unloaded)
            {
                this.AppFromReferenceApp = null;
            }
            else
            {
                this.AppFromReferenceApp = message.App;
                Shell.ValidationService.ValidateApplication(this.App);
            }

            this.NotifyOfPropertyChange(() => IconSource);
        }
        return System.Threading.Tasks.Task.CompletedTask;
    }
}
