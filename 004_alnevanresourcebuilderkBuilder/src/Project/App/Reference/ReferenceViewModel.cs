/*
 * Represents one application reference in the project tree, wrapping an AppRef whose Ref is the
 * referenced application's name. On initialization it subscribes to app-load messages and adds a
 * Remove menu item. It then asks the ApplicationService to load the referenced app, either by name
 * and the owning app's dev group or from an ExternalAppRef's entity schemas. AppLoadEventMessage
 * updates for the same name later replace or clear the loaded app. The loaded app decides the tree
 * icon. Uninitializing removes the reference from the service and unsubscribes.
 */
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.reporting.external;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Reference
{
    public class ReferenceViewModel : ResourceViewModel<AppRef>, IHandle<AppLoadEventMessage>
    {
        private alnevan.galnelio.app.App _appFromReferenceApp;
        private bool _isReferenceSelected;
        private ExternalAppRef _externalAppRef;

        /// <summary>
        /// The setter also notifies IconSource and DisplayName, because both depend on whether an
        /// app is loaded.
        /// </summary>
        public alnevan.galnelio.app.App AppFromReferenceApp
        {
            get
            {
                return _appFromReferenceApp;
            }
            set
            {
                _appFromReferenceApp = value;
                NotifyOfPropertyChange(() => AppFromReferenceApp);
                NotifyOfPropertyChange(() => IconSource);
                NotifyOfPropertyChange(() => DisplayName);
            }
        }

        [ReadOnly(true)]
        public override string Name { get => Resource.Ref; set { } }
        /// <summary>
        /// No loaded app means the broken-reference icon.
        /// </summary>
        public override Uri IconSource => AppFromReferenceApp == null ? ImageSourceHelper.GetResource("BrokenReference.png") : ImageSourceHelper.GetResource("Reference.png");
        public override bool CanOpen => false;

        [Description("Specifies the behavior of the referenced application for users. Transport applications typically mark their dependency on the app from the other domain as disabled, since it will not be directly used in the current domain.")]
        public AppRefBehavior Behavior
        {
            get
            {
                return Resource.Behavior;
            }
            set
            {
                if (Resource.Behavior != value)
                {
                    Resource.Behavior = value;
                    DirtyNotifyOfPropertyChange(() => Behavior);
                }
            }
        }

        [Browsable(false)]
        public bool IsReferenceSelected
        {
            get
            {
                return _isReferenceSelected;
            }
            set
            {
                if (_isReferenceSelected != value)
                {
                    _isReferenceSelected = value;
                    DirtyNotifyOfPropertyChange(() => IsReferenceSelected);
                }
            }
        }

        public ReferenceViewModel(AppRef appReference) : base(appReference) { }
        /// <summary>
        /// An external reference is turned into an AppRef with the same name. It is kept so
        /// initialization can load from its entity schemas.
        /// </summary>
        public ReferenceViewModel(ExternalAppRef resource) : base(new AppRef { Ref = resource.Name() })
        {
            _externalAppRef = resource;
        }

        protected override async void OnInitializeViewModel()
        {
            EventAggregator.Subscribe(this);
            
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () =>
                {
                    // Removing from the tree also removes the reference from the service.
                    Shell.ApplicationService.RemoveReference(Name);
                    ParentViewModel.Children.Remove(this);
                }
            });

            try
            {
                // Without an external reference, or when it has no entity schemas, the app is
                // loaded by name. The owning app's dev group is passed, or null if there is no
                // owning app.
                if (_externalAppRef?.AppEntitySchemas() == null)
                {
                    AppFromReferenceApp = await Shell.ApplicationService.AddReference(Name, App?.DevGroup);
                } 
                else
                {
                    AppFromReferenceApp = await Shell.ApplicationService.AddReference(_externalAppRef.AppEntitySchemas());
                }
            }
            catch
            {
            }

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            // The service reference is removed before unsubscribing, mirroring the add and
            // subscribe done in initialization.
            Shell.ApplicationService.RemoveReference(Name);
            EventAggregator.Unsubscribe(this);
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The async interface form runs the synchronous handler and returns a completed task.
        /// </summary>
        Task IHandle<AppLoadEventMessage>.HandleAsync(AppLoadEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        public void Handle(AppLoadEventMessage message)
        {
            // Every app-load message reaches every reference, so only those whose name matches
            // this Ref react.
            if (message.App.Name == Name)
            {
                // Property changes are raised on the UI thread because bound tree views must be
                // updated there.
                Execute.OnUIThread(async () =>
                {
                    if (message.Type == AppLoadEventMessage.AppLoadEventType.Unloaded)
                    {
                        AppFromReferenceApp = null;
                    }
                    else
                    {
                        AppFromReferenceApp = message.App;
                        // A newly loaded referenced app triggers a revalidation of the owning
                        // application.
                        Shell.ValidationService.ValidateApplication(App);
                    }
                    NotifyOfPropertyChange(() => IconSource);
                });
            }
        }
    }
}
