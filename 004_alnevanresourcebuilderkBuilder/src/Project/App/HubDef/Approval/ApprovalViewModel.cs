using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio;
using alnevan.galnelio.approvals;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval.Document;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval
{
	public class ApprovalViewModel
		: ResourceViewModel<alnevan.galnelio.hub.definition.approval.Approval>, ICloneableViewModel
	{

		#region Fields

		private ApprovalCompletedViewModel _approved;
		private ApprovalCompletedViewModel _returned;
		private ApprovalCompletedViewModel _recalled;
		private ApprovalCompletedViewModel _disabled;
		private StepViewModel _step;
		private ApprovalReminderMessageViewModel _reminderMessage;

		#endregion

		#region Public Properties
		/// <summary>
		///  Name of the Approval process (eg: PurchaseRequest) (also displayed in the configuration tree)
		/// </summary>
		public override string Name
		{
			get => Resource.Name();
			set
			{
				if (Resource.Name() != value)
				{
					// The name is checked before anything changes, so an invalid name throws and
					// leaves the resource, DisplayName and dirty state untouched.
					if (!Shell.ApplicationService.IsValidName(value)) throw new Exception("Invalid Name");

					Resource.Name(value);
					// DisplayName is kept equal to Name because it is the text shown in the
					// configuration tree.
					DisplayName = value;

					DirtyNotifyOfPropertyChange(nameof(Name));
				}
			}
		}

		/// <summary>
		/// Translatable string that specifies the subject of the approval.
		/// </summary>
		[Browsable(false)]
		public string Subject
		{
			get => Resource.Subject();
			set
			{
				if (Resource.Subject() != value)
				{
					Resource.Subject(value);

					DirtyNotifyOfPropertyChange(nameof(Subject));
				}
			}
		}

		/// <summary>
		///  The message body to include in any notification for the approval. This can be specified per-localization culture since it can be a lengthy description.
		///  May contain links to resources which may be opened an added to the approval.
		///  Please see the Approval Notification specification for more details about how this is used.
		/// </summary>
		[Browsable(false)]
		public string Body
		{
			get => Resource.Body();
			set
			{
				if (Resource.Body() != value)
				{
					Resource.Body(value);

					DirtyNotifyOfPropertyChange(nameof(Body));
				}
			}
		}

		/// <summary>
		/// Translatable string that specifies the Approval Identity Label for the approval.  This specifies the short display label for the approval.
		/// (When used, this string is positioned before the FinOp ID of the entity  to which the approval is being applied)
		/// E.g. "RFP" for a Request For Proposal  (or could also just be the Name of the approval)
		/// </summary>
		[Browsable(false)]
		public string Label
		{
			get => Resource.Label();
			set
			{
				if (Resource.Label() != value)
				{
					Resource.Label(value);

					DirtyNotifyOfPropertyChange(nameof(Label));
				}
			}
		}

		/// <summary>
		///  A flag that indicates if the amounts will be calculated using a specified method (looking at the entity type
		///  information to determine the amount) or an external path.
		/// </summary>
		[DisplayName("Approval Type")]
		public ApprovalType ApprovalType
		{
			get => Resource.ApprovalType();
			set
			{
				if (Resource.ApprovalType() != value)
				{
					Resource.ApprovalType(value);

					DirtyNotifyOfPropertyChange(nameof(ApprovalType));
				}
			}
		}

		/// <summary>
		/// If the Amount Type is Path, gets or sets path from the context object to the property (on the context object or related object) to use
		/// as the amount for the approval.
		/// </summary>
		[Browsable(false)]
		[DisplayName("Amount Path")]
		public string AmountPath
		{
			get => Resource.AmountPath();
			set
			{
				if (Resource.AmountPath() != value)
				{
					Resource.AmountPath(value);

					DirtyNotifyOfPropertyChange(nameof(AmountPath));
				}
			}
		}

		/// <summary>
		/// Returns true if amounts are used to determine which approvals are initiated on creation of the approval (i.e. two approvals of
		/// type A and type B can create approval workflows depending on the amount.)
		/// </summary>
		[DisplayName("Use Amounts")]
		public bool UseAmounts
		{
			get => Resource.UseAmounts();
			set
			{
				if (Resource.UseAmounts() != value)
				{
					Resource.UseAmounts(value);

					DirtyNotifyOfPropertyChange(nameof(UseAmounts));
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to use approval document.
		/// </summary>
		[DisplayName("Use Approval Document")]
		public bool UseApprovalDocument
		{
			get => Resource.UseApprovalDocument();
			set
			{
				if (Resource.UseApprovalDocument() != value)
				{
					Resource.UseApprovalDocument(value);

					DirtyNotifyOfPropertyChange(nameof(UseApprovalDocument));
				}
			}
		}

		/// <summary>
		/// On entry to the approval workflow, if the approval document is out of date this will allow approvals to automatically update the composite or portable view used for the approval document.
		/// </summary>
		[DisplayName("Regenerate Approval Document")]
		[Description("On entry to the approval workflow, if the approval document is out of date this will allow approvals to automatically update the composite or portable view used for the approval document.")]
		public bool? RegenerateApprovalDocument
		{
			get => Resource.RegenerateApprovalDocument();
			set
			{
				// Comparison is on bool?, so switching between null and false counts as a change
				// and marks the project dirty.
				if (Resource.RegenerateApprovalDocument() != value)
				{
					Resource.RegenerateApprovalDocument(value);

					DirtyNotifyOfPropertyChange(nameof(RegenerateApprovalDocument));
				}
			}
		}

		/// <summary>
		/// If this is supplied and the Document indicates that it is controlled by workflow, it will ensure that only approvals for the specified
		/// approval names can be initiated.
		/// </summary>
		[Browsable(false)]
		public string Actors
		{
			get => Resource.Actors();
			set
			{
				if (Resource.Actors() != value)
				{
					Resource.Actors(value);

					DirtyNotifyOfPropertyChange(nameof(Actors));
				}
			}
		}

		/// <summary>
		/// List of Hub defined roles (see the CodeDefinition class) for Actors who can recall the approvals.
		/// Someone with the "Global Admin" role may also recall it. The Authors of the approval may also recall it.
		/// If not specified, only the author and Global Admins may recall.
		/// </summary>
		[Browsable(false)]
		[DisplayName("Recall Actors")]
		[Description("List of actors who are allowed to recall the approval request.")]
		public string RecallActors
		{
			get => Resource.RecallActors();
			set
			{
				if (Resource.RecallActors() != value)
				{
					Resource.RecallActors(value);

					DirtyNotifyOfPropertyChange(nameof(RecallActors));
				}
			}
		}

		/// <summary>
		/// Approved
		/// </summary>
		public ApprovalCompletedViewModel Approved
		{
			get => _approved;
			set
			{
				// Each single-child slot follows the same order: drop the old node from the tree,
				// add and sort the new one, then store it and write it to the resource. The menu
				// requery comes last so "Add Approved" sees the final field value and turns back
				// on only when the slot is empty.
				if (_approved != value)
				{
					if (_approved != null)
					{
						Children.Remove(_approved);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						// Nodes created while a project is loading are not auto-selected, so
						// opening an app does not jump the tree selection to the last loaded
						// child.
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_approved = value;

					// Passing null removes the Approved definition from the resource, so clearing
					// the slot also deletes it from the saved approval.
					Resource.Approved(value?.Resource);

					DirtyNotifyOfPropertyChange(nameof(Approved));
					// First throws if no menu item has this name; the constructor must register
					// the "Approved" item before any code assigns this property, which is why the
					// menus are added before the existing children are loaded.
					TreeMenuItems.First(m => m?.Name == "Approved").RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Returned
		/// </summary>
		public ApprovalCompletedViewModel Returned
		{
			get => _returned;
			set
			{
				if (_returned != value)
				{
					if (_returned != null)
					{
						Children.Remove(_returned);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_returned = value;

					Resource.Returned(value?.Resource);
					DirtyNotifyOfPropertyChange(nameof(Returned));
					TreeMenuItems.First(m => m?.Name == "Returned").RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Recalled
		/// </summary>
		public ApprovalCompletedViewModel Recalled
		{
			get => _recalled;
			set
			{
				if (_recalled != value)
				{
					if (_recalled != null)
					{
						Children.Remove(_recalled);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_recalled = value;

					Resource.Recalled(value?.Resource);

					DirtyNotifyOfPropertyChange(nameof(Recalled));
					TreeMenuItems.First(m => m?.Name == "Recalled").RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Disabled
		/// </summary>
		public ApprovalCompletedViewModel Disabled
		{
			get => _disabled;
			set
			{
				if (_disabled != value)
				{
					if (_disabled != null)
					{
						Children.Remove(_disabled);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_disabled = value;

					Resource.Disabled(value?.Resource);

					DirtyNotifyOfPropertyChange(nameof(Disabled));

					TreeMenuItems.First(m => m?.Name == "Disabled").RequeryCanExecute();
				}
			}
		}

		/// <summary>
		/// Step
		/// </summary>
		public StepViewModel Step
		{
			get => _step;
			set
			{
				if (_step != value)
				{
					if (_step != null)
					{
						Children.Remove(_step);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_step = value;

					Resource.Step(value?.Resource);

					DirtyNotifyOfPropertyChange(nameof(Step));

					TreeMenuItems.First(m => m?.Name == "Step").RequeryCanExecute();
				}
			}
		}

		public ApprovalReminderMessageViewModel ReminderMessage
		{
			get => _reminderMessage;
			set
			{
				if (_reminderMessage != value)
				{
					if (_reminderMessage != null)
					{
						Children.Remove(_reminderMessage);
					}

					if (value != null)
					{
						Children.Add(value);
						Sort();
						if (!Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}

					_reminderMessage = value;

					Resource.ReminderMessage(value?.Resource);

					DirtyNotifyOfPropertyChange(nameof(ReminderMessage));

					TreeMenuItems.First(m => m?.Name == "ReminderMessage").RequeryCanExecute();
				}
			}
		}

		public CollectionViewModel<ApprovalDocumentViewModel> Documents { get; private set; }

		public CollectionViewModel<MessageViewModel> Messages { get; private set; }

		public CollectionViewModel<Step.StepViewViewModel> Views { get; private set; }

		#endregion

		#region Constructors
		//----------------------
		//-- Public Constructors
		//----------------------
		public ApprovalViewModel(alnevan.galnelio.hub.definition.approval.Approval approval)
			: base(approval)
		{
			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Approved",
				Label = "Add Approved",
				CanExecuteAction = () => Approved == null,
				ExecuteAction = AddApproved
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Disabled",
				Label = "Add Disabled",
				CanExecuteAction = () => Disabled == null,
				ExecuteAction = AddDisabled
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Recalled",
				Label = "Add Recalled",
				CanExecuteAction = () => Recalled == null,
				ExecuteAction = AddRecalled
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Returned",
				Label = "Add Returned",
				CanExecuteAction = () => Returned == null,
				ExecuteAction = AddReturned
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Step",
				Label = "Add Step Customization",
				CanExecuteAction = () => Step == null,
				ExecuteAction = AddStep
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "ReminderMessage",
				Label = "Add Reminder Message",
				CanExecuteAction = () => ReminderMessage == null,
				ExecuteAction = AddReminderMessage
			});

			// A null entry acts as a menu separator; the lookups in the setters use m?.Name so
			// they skip it.
			TreeMenuItems.Add(null);
			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});

			// Existing children are wrapped only when the resource already has them; each
			// assignment goes through the setter, which also adds the node to Children and
			// re-sorts, so insertion order here does not fix the final tree order.
			if (Resource.Approved() != null)
			{
				Approved = new ApprovalCompletedViewModel(Resource.Approved())
				{
					DisplayName = "Approved"
				};
			}

			if (Resource.Disabled() != null)
			{
				Disabled = new ApprovalCompletedViewModel(Resource.Disabled())
				{
					DisplayName = "Disabled"
				};
			}

			// The collection node wraps the resource's own document list, so items added to
			// Documents.Children are expected to reach the saved approval through
			// ResourceCollectionViewModel.
			Documents = new ResourceCollectionViewModel<ApprovalDocumentViewModel, alnevan.galnelio.hub.definition.approval.ApprovalDocument>("ApprovalDocument.png", Resource.Documents(), o => ApprovalDocumentViewModel.OnNewApprovalDocument(o))
			{
				DisplayName = "Documents"
			};

			Documents.TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Label = "Add Document...",
				ExecuteAction = AddDocument
			});

			Children.Add(Documents);


			Messages = new ResourceCollectionViewModel<MessageViewModel, alnevan.galnelio.hub.definition.Message>("Message.png", Resource.Messages(),
					m => new MessageViewModel(m))
			{
				DisplayName = "Messages"
			};

			Messages.TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Label = "Add Message",
				ExecuteAction = AddMessage
			});

			Children.Add(Messages);

			if (Resource.Recalled() != null)
			{
				Recalled = new ApprovalCompletedViewModel(Resource.Recalled())
				{
					DisplayName = "Recalled"
				};
			}

			if (Resource.Returned() != null)
			{
				Returned = new ApprovalCompletedViewModel(Resource.Returned())
				{
					DisplayName = "Returned"
				};
			}

			Views = new ResourceCollectionViewModel<StepViewViewModel, alnevan.galnelio.hub.definition.StepView>("StepView.png", Resource.Views(),
					v => new StepViewViewModel(v))
			{
				DisplayName = "Views"
			};

			Views.TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Label = "Add View...",
				ExecuteAction = AddView
			});

			Children.Add(Views);

			// Step uses property assignment rather than an initializer, so its DisplayName is set
			// only after the setter has already added and sorted it.
			if (Resource.Step() != null)
			{
				Step = new StepViewModel(Resource.Step());
				Step.DisplayName = "Step Customization";
			}

			if (Resource.ReminderMessage() != null)
			{
				ReminderMessage = new ApprovalReminderMessageViewModel(Resource.ReminderMessage())
				{
					DisplayName = "Reminder Message"
				};
			}
		}

		#endregion

		#region Methods

		//---------------------
		//-- Protected Methods
		//---------------------

		/// <summary>
		/// Called when the view model has been added to the view model hierarchy
		/// and is "live". Overriders should call the base version of this.
		/// </summary>
        protected override void OnInitializedViewModel()
		{
			base.OnInitializedViewModel();
		}

		/// <summary>
		/// Called when the view model is being removed from the view model hierarchy.
		/// Overriders should call the base version of this.
		/// </summary>
		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		/// <summary>
		/// Called when the children collection is changed. Be sure to call the base method once
		/// your logic is complete.
		/// </summary>
		/// <param name="e">Arguments about the change to the children.</param>
		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
		{
			// Removing a completion, step-less slot or reminder node from the tree (e.g. via its
			// own Remove menu) lands here; clearing the matching property keeps the field, the
			// underlying resource and the "Add ..." menu state in step with the tree. Step is
			// cleared here the same way, so removing that node also clears Step and the resource.
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (var o in e.OldItems)
				{
					if (o == Approved)
					{
						// Re-entering the setter is harmless: the node is already gone from
						// Children, so its Remove call finds nothing, and the setter then writes
						// null to the resource and requeries the menu.
						Approved = null;
					}
					else if (o == Disabled)
					{
						Disabled = null;
					}
					else if (o == Recalled)
					{
						Recalled = null;
					}
					else if (o == Returned)
					{
						Returned = null;
					}
					else if (o == Step)
					{
						Step = null;
					}
					else if (o == ReminderMessage)
					{
						ReminderMessage = null;
					}
				}
			}

			// The base handler runs after the slots are cleared so anything it does sees the
			// already-updated properties.
			base.OnChildrenChanged(e);
		}

		/// <summary>
		/// Creates a new inspectable object builder instance for this context.
		/// Usually you will want to add things to this.
		/// </summary>
		/// <returns></returns>
		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// The editor lists are read through the HubDefViewModel ancestor, so this is only
			// valid once the node sits under a hub definition in the tree.
			var hubDef = this.GetAncestorViewModel<HubDefViewModel>();
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, a => a.Actors,
						new CheckComboBoxEditorViewModel(hubDef, () => hubDef.ActorList, Properties.Resources.Everyone))
					.WithEditor(this, a => a.RecallActors,
						new CheckComboBoxEditorViewModel(hubDef, () => hubDef.ActorList, Properties.Resources.Everyone))
					.WithEditor(this, a => a.AmountPath,
						new PathEditorViewModel(App, hubDef.GetEntityDefs(this), null, null))
					.WithEditor(this, a => a.Body,
						new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList,
								() => App.AddLabel(l => Body = l),
						new Converters.CultureLabelConverter()))
					.WithEditor(this, a => a.Label,
						new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList,
								() => App.AddLabel(l => Label = l),
						new Converters.CultureLabelConverter()))
					.WithEditor(this, a => a.Subject,
						new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList,
								() => App.AddLabel(l => Subject = l),
						new Converters.CultureLabelConverter())));
		}

		private void AddDocument()
		{
			var viewModelItems = Core.ResourceRegistry<ApprovalDocumentViewModel,
				alnevan.galnelio.hub.definition.approval.ApprovalDocument>.GetTypes().OrderBy(vmi => vmi.DisplayName);
			var documentSelectionViewModel = new Shell.PromptSelectionViewModel<IViewModelInfo>(viewModelItems);
			Shell.ShowInput("New Approval Document", "Select a new approval document:",
				"The approval document type is required.", null, documentSelectionViewModel);

			// Nothing is added if the selection prompt is cancelled.
			if (documentSelectionViewModel.Accepted)
			{
				// The registry item creates the concrete document view model; it is added to the
				// Documents node rather than to this node's own Children.
				var o = documentSelectionViewModel.SelectedItem.Create();
				Documents.Children.Add(o);
			}
		}

		private void AddApproved()
		{
			// The string given to ApprovalCompleted matches the slot it fills, so each completion
			// outcome carries its own name in the resource.
			Approved = new ApprovalCompletedViewModel(new alnevan.galnelio.hub.definition.approval.ApprovalCompleted("Approved"))
			{
				DisplayName = "Approved"
			};
		}

		private void AddDisabled()
		{
			Disabled = new ApprovalCompletedViewModel(new alnevan.galnelio.hub.definition.approval.ApprovalCompleted("Disabled"))
			{
				DisplayName = "Disabled"
			};
		}

		private void AddRecalled()
		{
			Recalled = new ApprovalCompletedViewModel(new alnevan.galnelio.hub.definition.approval.ApprovalCompleted("Recalled"))
			{
				DisplayName = "Recalled"
			};
		}

		private void AddReturned()
		{
			Returned = new ApprovalCompletedViewModel(new alnevan.galnelio.hub.definition.approval.ApprovalCompleted("Returned"))
			{
				DisplayName = "Returned"
			};
		}

		private void AddMessage()
		{
			var name = Shell.ShowInput("New Message", "Enter a name for the message:",
				"The name of the message is invalid.",
				n => Shell.ApplicationService.IsValidName(n));

			// A cancelled prompt or empty input adds no message; other names have already passed
			// IsValidName inside the prompt.
			if (!string.IsNullOrEmpty(name))
			{
				Messages.Children.Add(new MessageViewModel(new alnevan.galnelio.hub.definition.Message().Name(name)));
			}
		}

		private void AddView()
		{
			Views.Children.Add(new StepViewViewModel(new alnevan.galnelio.hub.definition.StepView()));
		}

		private void AddStep()
		{
			Step = new StepViewModel(new alnevan.galnelio.hub.definition.Step())
			{
				DisplayName = "Step Customization"
			};
		}

		private void AddReminderMessage()
		{
			ReminderMessage = new ApprovalReminderMessageViewModel(new alnevan.galnelio.hub.definition.approval.ReminderMessage())
			{
				DisplayName = "Reminder Message"
			};
		}
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The clone is built from a copy of the resource properties and gets a fresh tree of
			// child view models from the constructor; the parent argument is not used, so the
			// caller is responsible for placing the copy in the tree.
			return new ApprovalViewModel(new alnevan.galnelio.hub.definition.approval.Approval(Resource.Properties.Clone()));
		}
		#endregion
	}
}
