/*
 * Wraps a data Select resource as a tree node for a report attribute, exposing its settings as
 * write-through properties that mark the model dirty on change. Each node owns two child
 * collections, nested attributes and data-function parameters. It can also hold one optional
 * select template, which is kept consistent across Children, a backing field and the resource.
 * Menu commands add attributes, parameters or a template, or remove the node. Under a report,
 * adding an attribute to a composite-named node can also publish an AddEntityAttributeEventMessage
 * addressed to that report.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using ICSharpCode.TreeView;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using RemoteWpf;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select {
	public class AttributeViewModel : ResourceViewModel<alnevan.galnelio.data.Select>, ICloneableViewModel {

		/// <summary>
		/// The attached select template node, or null. Change it only through SelectTemplate so
		/// that Children and Resource.SelectTemplate stay in step.
		/// </summary>
		private SelectTemplateViewModel _selectTemplate;

		public override Uri IconSource {
			get { return ImageSourceHelper.GetResource("Attribute.png"); }
		}

		public override string Name {
			get {
				return Resource.Name;
			}
			set {
				if (Resource.Name != value) {
					if(!Core.ViewModel.Shell.ApplicationService.IsValidName(value)) {
						throw new Exception("Invalid Name");
					}
					Resource.Name = value;
					// DisplayName follows the rename so that the tree label matches the resource
					// name.
					DisplayName = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public string Alias {
			get {
				return Resource.Alias;
			}
			set {
				if (Resource.Alias != value) {
					Resource.Alias = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public alnevan.galnelio.data.SelectType Type {
			get {
				return Resource.Type;
			}
			set {
				if (Resource.Type != value) {
					Resource.Type = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public alnevan.galnelio.data.DefaultModeType DefaultMode {
			get {
				return Resource.DefaultMode;
			}
			set {
				if (Resource.DefaultMode != value) {
					Resource.DefaultMode = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		[BrowsableAttribute(false)]
		public alnevan.galnelio.data.SelectCopyMode CopyMode {
			get {
				return Resource.CopyMode;
			}
			set {
				if (Resource.CopyMode != value) {
					Resource.CopyMode = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public alnevan.galnelio.entity.WorkflowContextModeType WorkflowContextMode {
			get {
				return Resource.WorkflowContextMode;
			}
			set {
				if (Resource.WorkflowContextMode != value) {
					Resource.WorkflowContextMode = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public string DataFunction {
			get {
				return Resource.DataFunction;
			}
			set {
				if (Resource.DataFunction != value) {
					Resource.DataFunction = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public alnevan.galnelio.data.IncludeMode IncludeMode {
			get {
				return Resource.IncludeMode;
			}
			set {
				if (Resource.IncludeMode != value) {
					Resource.IncludeMode = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public override bool CanOpen {
			get {
				return false;
			}
		}

		public SelectTemplateViewModel SelectTemplate {
			get {
				return _selectTemplate;
			}
			set {
				if(_selectTemplate != value) {
					// If Children reports this removal through OnChildrenChanged, that handler
					// re-enters this setter with null. The nested call clears the field and the
					// resource, and then this call goes on to install the new value.
					if(_selectTemplate != null) {
						this.Children.Remove(_selectTemplate);
					}
					if(value != null) {
						this.Children.Add(value);
						Sort();
						if (!ApplicationService.IsAppOpening)
							value.TreeIsSelected = true;
					}
					_selectTemplate = value;
					Resource.SelectTemplate = value?.Resource;
					DirtyNotifyOfPropertyChange();
					// First throws if no menu item is named SelectTemplate, so that item must
					// exist before the setter is first called. The item is requeried because it is
					// enabled only while no template is set.
					TreeMenuItems.First(m => m?.Name == "SelectTemplate").RequeryCanExecute();
				}
			}
		}

		public CollectionViewModel<AttributeViewModel> Attributes { get; private set; }

		public CollectionViewModel<ParameterViewModel> DataFunctionParameters { get; private set; }

		public AttributeViewModel(alnevan.galnelio.data.Select attribute) : base(attribute) {

			TreeMenuItems.Add(new TreeItemMenuViewModel() {
				Name = "SelectTemplate",
				Label = "Add Select Template...",
				CanExecuteAction = () => SelectTemplate == null,
				ExecuteAction = AddSelectTemplate
			});

			TreeMenuItems.Add(new TreeItemMenuViewModel { IsSeparator = true });

			TreeMenuItems.Add(new TreeItemMenuViewModel() {
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => {
					return this.ParentViewModel.CanRemoveChild(this);
				},
				ExecuteAction = () => {
					this.ParentViewModel.Children.Remove(this);
				}
			});

			// Nested attributes are wrapped from Resource.Attributes, each as a new
			// AttributeViewModel, so the tree recurses as deep as the resource does.
			Attributes = new ResourceCollectionViewModel<AttributeViewModel, alnevan.galnelio.data.Select>("Attribute.png", Resource.Attributes, a => new AttributeViewModel(a)) {
				DisplayName = "Select"
			};
			Attributes.TreeMenuItems.Add(new TreeItemMenuViewModel() {
				Label = "Add Attribute...",
				CanExecuteAction = CanAddAttribute,
				ExecuteAction = AddAttribute
			});
			Children.Add(Attributes);

			DataFunctionParameters = new ResourceCollectionViewModel<ParameterViewModel, alnevan.galnelio.parameter.Parameter>("Parameter.png", Resource.DataFunctionParameters, p => new ParameterViewModel(p)) {
				DisplayName = "Data Function Parameters"
			};
			DataFunctionParameters.TreeMenuItems.Add(new TreeItemMenuViewModel() {
				Label = "Add Data Function Parameter...",
				ExecuteAction = AddDataFunctionParameter
			});
			Children.Add(DataFunctionParameters);

			// This assignment must stay after the SelectTemplate menu item is added, because the
			// setter requeries that item.
			if (Resource.SelectTemplate != null) {
				SelectTemplate = new SelectTemplateViewModel(attribute.SelectTemplate) {
					DisplayName = "Select Template"
				};
			}
		}

		protected override void OnInitializeViewModel() {

			// The Generate Attributes item exists only when a report ancestor is found here. It is
			// added before base initialization runs.
			var report = GetAncestorViewModel<ReportViewModel>();
			if(report != null) {
				TreeMenuItems.Add(new TreeItemMenuViewModel() {
					Name = "GenerateAttributes",
					Label = "Generate Attributes",
					CanExecuteAction = () => {
						return report.CanGenerateEntityAttributes(this);
					},
					ExecuteAction = () => {
						report.GenerateEntityAttributes(this);
					}
				});
			}

			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel() {
			base.OnUninitializeViewModel();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder() {

			// CopyMode is hidden from the default grid by Browsable(false) and edited here with a
			// flags-enum editor instead.
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, a => a.CopyMode, new EnumFlagsEditorViewModel<alnevan.galnelio.data.SelectCopyMode>())
				);
		}

		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e) {

			// When the template node is removed from Children by other code, clearing
			// SelectTemplate also detaches it from the resource.
			if (e.Action == NotifyCollectionChangedAction.Remove) {
				foreach (var c in e.OldItems) {
					if (c == SelectTemplate) {
						SelectTemplate = null;
					}
				}
			}

			base.OnChildrenChanged(e);
		}

		private bool CanAddAttribute() {
			return true;
		}

		private void AddAttribute() {

			//get the report model for resolving options
			var report = GetAncestorViewModel<ReportViewModel>();

			// The attribute is refused only when a report ancestor exists and is closed. With no
			// report, the attribute is still added, but no event message is sent.
			if(report != null && !report.IsOpen) {
				Shell.ShowMessage("Report", "The report is required to be open.");
				return;
			}

			var name = Shell.ShowInput("New Attribute", "Enter a name for the attribute:", "The name of the attribute is invalid.", n => ApplicationService.IsValidName(n));
			if(!string.IsNullOrEmpty(name)) {

				//for attribute names in multi-part names, ensure the source part is the same
				if (alnevan.galnelio.utility.ObjectNameHelper.IsCompositeName(Name)) {
					var sourcePart = alnevan.galnelio.utility.ObjectNameHelper.GetLastSegment(Name);

					// An entered name is kept only if it is multi-part and its first segment
					// equals this node's last segment. Otherwise it is combined with that segment,
					// so every child name starts with the parent's source part.
					if(!alnevan.galnelio.utility.ObjectNameHelper.IsMultiPartName(name) || alnevan.galnelio.utility.ObjectNameHelper.GetFirstSegment(name) != sourcePart) {
						name = alnevan.galnelio.utility.ObjectNameHelper.CreateCompositeObjectName(sourcePart, name);
					}

					//check and see if this is an entity attribute...if so then add the attribute if it doesn't exist to the datasource from

					if(report != null) {
						// An event is sent only when the report resolves this node to an entity
						// attribute.
						var tuple = report.ResolveAttribute(this);
						if(tuple.attribute != null) {

							//create the attribute message
							var dataSourceName = string.IsNullOrEmpty(tuple.attribute.LinkedEntityDefName) ? alnevan.galnelio.utility.ObjectNameHelper.GetLastSegment(Name)
								 : alnevan.galnelio.utility.ObjectNameHelper.GetLastSegment(tuple.attribute.LinkedEntityDefName);

							var addEntityAttribute = new AddEntityAttributeEventMessage() {
								Info = new EventMessageInfo() {
									DestinationId = report.ReportId
								},
								DataSourceName = dataSourceName,
								CurrencyFormat = (RemoteWpf.CurrencyFormatType)report.CurrencyFormat
							};

							//if this is a multi-part name then we are expecting the actual attribute name to be combined with all the child parts, otherwise the name is
							//combined with the parent name
							if (alnevan.galnelio.utility.ObjectNameHelper.GetNamedParts(name).Length == 2) {
								addEntityAttribute.AttributeName = alnevan.galnelio.utility.ObjectNameHelper.GetObjectNameFromCompositeName(name);

								//determine the attribute type from the name
								var testAttribute = ApplicationService.GetAllAttributesForEntityDef(App.Resource, tuple.attribute.LinkedEntityDefName).FirstOrDefault(a => a.Name == addEntityAttribute.AttributeName);
								addEntityAttribute.DataType = report.ConvertAttributeDataType(testAttribute?.DataType ?? alnevan.galnelio.entity.EntityAttributeDataType.Text);
							}
							else {
								//this is a very simple path-based attribute, much like a standard attribute, so the attribute name doesn't need
								//to be parsed. We instead strip out all of the periods to make a simple name
								addEntityAttribute.AttributeName = alnevan.galnelio.utility.ObjectNameHelper.BuildPath(name, 1).Replace(".", string.Empty);
								addEntityAttribute.DataType = report.ConvertAttributeDataType(alnevan.galnelio.entity.EntityAttributeDataType.Text);
							}

							// The message is published on a background thread, so the child is
							// added below without waiting for the report to handle it.
							EventAggregator.PublishOnBackgroundThread(addEntityAttribute);
						}
					}
				}

				// The child is added whether or not a message was sent, and it uses the possibly
				// rewritten name.
				Attributes.Children.Add(new AttributeViewModel(new alnevan.galnelio.data.Select() { Name = name }));
			}
		}

		private void AddDataFunctionParameter() {
			var name = Shell.ShowInput("New Data Function Parameter", "Enter a name for the data function parameter:", "The name of the data function parameter is invalid.", n => ApplicationService.IsValidName(n));
			// An empty or null result from the prompt adds nothing.
			if(!string.IsNullOrEmpty(name)) {
				DataFunctionParameters.Children.Add(new ParameterViewModel(new alnevan.galnelio.parameter.Parameter() { Name = name }));
			}
		}

		private void AddSelectTemplate() {
			var name = Shell.ShowInput("New Select Template", "Enter a name for the select template:", "The name of the select template is invalid.", n => ApplicationService.IsValidName(n));
			if(!string.IsNullOrEmpty(name)) {
				// Assigning through the property attaches, sorts and selects the node, then
				// records the template on the resource.
				SelectTemplate = new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate() { Name = name }) {
					DisplayName = "Select Template"
				};
			}
		}

		ViewModel ICloneableViewModel.Clone(ViewModel parent) {
			// The clone wraps a new Select built from this resource, and its children are rebuilt
			// by the constructor.
			return new AttributeViewModel(new alnevan.galnelio.data.Select(this.Resource));
		}
	}
}
