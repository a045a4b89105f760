/*
 * Edits the settings of a web notification activity: the endpoint, the payload and the retry
 * behaviour. The constructor wraps the resource's notification list and its When conditions in two
 * collection view models. OnInitializeViewModel attaches both collections to the parent view
 * model's children, not to its own, so they appear beside this node in the tree. Scalar properties
 * are grouped in the inspector by AddPropertyEditors, and new conditions come from AddWhen through
 * a name prompt.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
	#region Using Directives

	using System.ComponentModel;
	using Gemini.Framework;
	using Gemini.Framework.Services;

	using Core;
	using alnevan.resourcebuilder.kBuilder.Helpers;

	using Gemini.Modules.Inspector.Inspectors;
	using Gemini.Modules.Inspector;

	using Galnelio = alnevan.galnelio;
	using k = alnevan.galnelio;
	using WPF = System.Windows;
	using kBuilder.Project.App.Shared.Conditional;

	#endregion

	public class WebNotificationSettingsViewModel : SettingsViewModel<Galnelio.workflow.activity.WebNotificationActivitySettings>
	{
		#region Constructors
		public WebNotificationSettingsViewModel(Galnelio.workflow.activity.WebNotificationActivitySettings settings) : base(settings)
		{
			// Each existing ActivityNotification in the resource is wrapped by the lambda in an
			// ActivityNotificationViewModel.
			Notifications = new ResourceCollectionViewModel<Notification.ActivityNotificationViewModel, Galnelio.workflow.activity.ActivityNotification>("ActivityNotification.png", Resource.Notifications, en => new Notification.ActivityNotificationViewModel(en)) { DisplayName = "Notifications" };
			// IsSortedCollection is set to false for the conditions, unlike the notifications
			// collection, which keeps its default.
			When = new ResourceCollectionViewModel<ConditionalViewModel, Galnelio.condition.Conditional>("Conditional.png", Resource.When, c => new ConditionalViewModel(c)) { DisplayName = "When", IsSortedCollection = false };
			When.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add When...", ExecuteAction = AddWhen });
		}
		#endregion

		#region Properties
		[DisplayName("Maximum Retry Attempts")]
		public long MaxRetryAttempts
		{
			get => this.Resource.MaxRetryAttempts;
			set
			{
				if (this.Resource.MaxRetryAttempts != value)
				{
					this.Resource.MaxRetryAttempts = value;
					DirtyNotifyOfPropertyChange(() => this.MaxRetryAttempts);
				}
			}
		}

		/// <summary>
		/// These settings have no name: the getter returns null and assignments are ignored.
		/// </summary>
		[Browsable(false)]
		public override string Name
		{
			get => null;
			set
			{

			}
		}

		public CollectionViewModel<Notification.ActivityNotificationViewModel> Notifications { get; private set; }

		/// <summary>
		/// The seconds values are decimals, so fractional pauses and timeouts such as 1.5 can be
		/// entered.
		/// </summary>
		[DisplayName("Pause Between Failure In Seconds")]
		public decimal PauseBetweenFailureInSeconds
		{
			get => this.Resource.PauseBetweenFailureInSeconds;
			set
			{
				if (this.Resource.PauseBetweenFailureInSeconds != value)
				{
					this.Resource.PauseBetweenFailureInSeconds = value;
					DirtyNotifyOfPropertyChange(() => this.PauseBetweenFailureInSeconds);
				}
			}
		}

		[DisplayName("Payload")]
		public string Payload
		{
			get => this.Resource.Payload;
			set
			{
				if (this.Resource.Payload != value)
				{
					this.Resource.Payload = value;
					DirtyNotifyOfPropertyChange(() => this.Payload);
				}
			}
		}

		[DisplayName("Request Time Out In Seconds")]
		public decimal RequestTimeOutInSeconds
		{
			get => this.Resource.RequestTimeOutInSeconds;
			set
			{
				if (this.Resource.RequestTimeOutInSeconds != value)
				{
					this.Resource.RequestTimeOutInSeconds = value;
					DirtyNotifyOfPropertyChange(() => this.RequestTimeOutInSeconds);
				}
			}
		}

		[DisplayName("Endpoint")]
		public string Url
		{
			get => this.Resource.Url;
			set
			{
				if (this.Resource.Url != value)
				{
					this.Resource.Url = value;
					DirtyNotifyOfPropertyChange(() => this.Url);
				}
			}
		}

		[DisplayName("Use Entity Payload")]
		public bool UseEntityPayload
		{
			get => this.Resource.UseEntityPayload;
			set
			{
				if (this.Resource.UseEntityPayload != value)
				{
					this.Resource.UseEntityPayload = value;
					DirtyNotifyOfPropertyChange(() => this.UseEntityPayload);
				}
			}
		}

		[DisplayName("Use Entity Endpoint")]
		public bool UseEntityUrl
		{
			get => this.Resource.UseEntityUrl;
			set
			{
				if (this.Resource.UseEntityUrl != value)
				{
					this.Resource.UseEntityUrl = value;
					DirtyNotifyOfPropertyChange(() => this.UseEntityUrl);
				}
			}
		}

		[DisplayName("Use Exponential BackOff")]
		public bool UseExponentialBackOff
		{
			get => this.Resource.UseExponentialBackOff;
			set
			{
				if (this.Resource.UseExponentialBackOff != value)
				{
					this.Resource.UseExponentialBackOff = value;
					DirtyNotifyOfPropertyChange(() => this.UseExponentialBackOff);
				}
			}
		}

		public CollectionViewModel<ConditionalViewModel> When { get; private set; }

		#endregion

		#region Methods
		/// <summary>
		/// Only the scalar settings get editors, in two collapsible groups: the web settings first,
		/// then error handling. The Notifications and When collections are edited through the tree
		/// instead.
		/// </summary>
		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
			builder.WithCollapsibleGroup("Web Settings", g => g
											.WithTextBoxEditor(this, p => p.Url)
											.WithTextBoxEditor(this, p => p.Payload)
											.WithCheckBoxEditor(this, p => p.UseEntityPayload)
											.WithCheckBoxEditor(this, p => p.UseEntityUrl)
											);

			builder.WithCollapsibleGroup("Error Handling Settings", g => g
											.WithTextBoxEditor(this, p => p.RequestTimeOutInSeconds)
											.WithTextBoxEditor(this, p => p.MaxRetryAttempts)
											.WithTextBoxEditor(this, p => p.PauseBetweenFailureInSeconds)
											.WithCheckBoxEditor(this, p => p.UseExponentialBackOff)
											);			
		}

		protected void AddWhen()
		{
			// The prompt accepts only a name that passes the application's IsValidName check.
			var name = Shell.ShowInput("New When", "Enter a name for the when:",
				"The name of the when is invalid.", n => Shell.ApplicationService.IsValidName(n));

			// An empty or null result adds nothing. Otherwise a new Conditional carrying the
			// entered name is wrapped and appended to the When children.
			if (!string.IsNullOrEmpty(name))
			{
				// Add When			
				this.When.Children.Add(new ConditionalViewModel(new Galnelio.condition.Conditional { Name = name }));
			}
		}

		protected override void OnInitializeViewModel()
		{
			// Notifications are added to the parent before When, which sets their order under the
			// parent node. Both are added before the base initialisation runs.
			this.ParentViewModel.Children.Add(this.Notifications); 
			this.ParentViewModel.Children.Add(this.When);
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}
		#endregion
	}		
}
