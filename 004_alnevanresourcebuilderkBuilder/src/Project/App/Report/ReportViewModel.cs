/*
 * Edits a report resource and hosts its visual designer in a separate child process that talks
 * back over gRPC through a uniquely named pipe. When the view is ready, OnViewReady starts a pipe
 * server bound to the nested RemoteWpfServiceImpl, launches the child, waits for either its ready
 * event or its exit, and then publishes a LoadReportEventMessage carrying the designer XML. The
 * nested service forwards aggregator messages whose DestinationId equals ReportId down the child's
 * response stream, and it republishes the child's ReportModified requests on the UI thread, where
 * this view model stores the new XML and marks itself dirty. ReportId is the child's process id,
 * so it is the key that ties messages to one open report. Outside an app the XML is saved to an
 * .mrt file whose location UpdatePath derives, and TryClose tears down the service, the
 * responsiveness timer and the subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using Gemini.Framework;
using Gemini.Framework.Threading;
using Gemini.Modules.Inspector.Inspectors;
using Grpc.Core;
using GrpcDotNetNamedPipes;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using RemoteWpf;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.report;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Services;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using AttributeViewModel = alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select.AttributeViewModel;
using Caliburn.Micro;
using CurrencyFormatType = alnevan.galnelio.entity.data.CurrencyFormatType;
using static alnevan.resourcebuilder.kBuilder.Core.ForceCloseContext;
using Gemini.Modules.Inspector;
using alnevan.galnelio.reporting;
using Notification.Wpf;


namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// Most properties write straight through to the wrapped Report resource and call
    /// DirtyNotifyOfPropertyChange only when the new value differs, so assigning the current value
    /// leaves the dirty state alone. The class handles three aggregator messages: closing disposes
    /// the pipe server, save writes the file when the message's App is this report's App, and
    /// report-modified copies the designer's XML back into the resource.
    /// </summary>
    public class ReportViewModel : DynamicViewModel<alnevan.galnelio.report.Report>, IReportViewModel, ICloneableViewModel, IHandle<ClosingEventMessage>, IHandle<SaveEventMessage>, IHandle<RemoteWpf.ReportModifiedEventMessage>
    {
        /// <summary>
        /// Fallback root for UpdatePath, used when a missing relative report file cannot be located
        /// through the app's own path.
        /// </summary>
        private const string AlnevanAppsPath = @"C:\Alnevan\Development\Source\Platform\Resources\Apps";
        /// <summary>
        /// Searched for inside the app path by UpdatePath; when found, it is appended to the first
        /// three segments of that path to build the fallback location.
        /// </summary>
        private const string AlnevanAppsRelativePath = @"Source\Platform\Resources\Apps";

        /// <summary>
        /// Read only by UpdatePath: while true, the app-relative path is kept even when no file
        /// exists there yet, so no fallback location is tried.
        /// </summary>
        private bool _newFile;
        /// <summary>
        /// Set by OpenAndGenerate and consumed once by OnViewReady after the child process is
        /// running, then cleared so the generation happens only once.
        /// </summary>
        private string _entityDefToGenerate;
        private struct FontInfo
        {
            public string Name { get; set; }
            public int Size { get; set; }
            public bool IsBold { get; set; }
            public bool IsItalic { get; set; }
        }

        /// <summary>
        /// gRPC service hosted on this report's named pipe server. The child calls Start with its
        /// window handle and opens the bidirectional ReportEventMessages stream; the response side
        /// is kept so the IHandle methods can push messages to the child. Every handler forwards a
        /// message only when its DestinationId equals ReportId, because each open report subscribes
        /// its own instance to the shared aggregator. The handlers write to _responseStream
        /// directly, so they rely on the child having opened the stream before a matching message
        /// is published.
        /// </summary>
        public sealed class RemoteWpfServiceImpl : RemoteWpfService.RemoteWpfServiceBase, IDisposable, IHandle<LoadReportEventMessage>, IHandle<GenerateDataSourceEventMessage>, IHandle<GenerateEntityAttributesEventMessage>, IHandle<AddEntityAttributeEventMessage>, IHandle<ShutdownEventMessage>
        {
            private ReportViewModel _reportVM;
            /// <summary>
            /// Null until the child opens ReportEventMessages; Dispose checks it before sending the
            /// shutdown message.
            /// </summary>
            private IServerStreamWriter<ReportEventMessageResponse> _responseStream;

            public IEventAggregator EventAggregator { get; private set; }

            /// <summary>
            /// Subscribing here means the instance receives matching messages from construction
            /// until Dispose unsubscribes it.
            /// </summary>
            public RemoteWpfServiceImpl(ReportViewModel reportVM)
            {
                this.EventAggregator = reportVM.EventAggregator;
                _reportVM = reportVM;
                this.EventAggregator.Subscribe(this);
            }

            /// <summary>
            /// Asks the child to shut down by sending a Shutdown response, then disposes the owning
            /// view model's pipe server and unsubscribes. Write failures from a stream that is
            /// already closed, cancelled or broken are swallowed so the teardown still runs. Since
            /// this is async void, a caller such as TryClose resumes at the first incomplete await
            /// and does not wait for the server disposal or the unsubscribe.
            /// </summary>
            public async void Dispose()
            {
                if (_responseStream != null)
                {
                    try
                    {
                        await _responseStream.WriteAsync(new ReportEventMessageResponse { Shutdown = new ShutdownEventMessage() });
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is RpcException || e is OperationCanceledException || e is IOException)
                    {
                    }
                }
                _reportVM._server?.Dispose();
                _reportVM._server = null;
                this.EventAggregator.Unsubscribe(this);
            }

            /// <summary>
            /// The child reports its top-level window handle as a 64-bit number; storing it in
            /// Handle raises change notification but does not mark the report dirty.
            /// </summary>
            public override Task<StartReply> Start(StartRequest request, Grpc.Core.ServerCallContext context)
            {
                _reportVM.Handle = new IntPtr(request.Handle);
                return Task.FromResult(new StartReply());
            }

            /// <summary>
            /// Runs for the life of the child's connection, reading requests until the child ends
            /// the stream. Only ReportModified requests are acted on; any other case falls through
            /// the switch and is ignored. An RpcException, such as the stream breaking when the
            /// child exits, ends the call quietly instead of faulting.
            /// </summary>
            public override async Task ReportEventMessages(IAsyncStreamReader<ReportEventMessageRequest> requestStream, IServerStreamWriter<ReportEventMessageResponse> responseStream, Grpc.Core.ServerCallContext context)
            {
                _responseStream = responseStream;
                try
                {
                    await foreach (ReportEventMessageRequest request in requestStream.ReadAllAsync())
                    {
                        switch (request.EventMessageCase)
                        {
                            case ReportEventMessageRequest.EventMessageOneofCase.ReportModified:
                                // Only modifications that the child reports under this report's id
                                // are passed on; publishing on the UI thread lets the view model's
                                // handler change the resource and dirty state on the UI thread.
                                if (request.ReportModified.Info.SourceId == _reportVM.ReportId)
                                {
                                    EventAggregator.PublishOnUIThread(request.ReportModified);
                                }
                                break;
                        }
                    }
                }
                catch (Grpc.Core.RpcException)
                {
                }
            }

            /// <summary>
            /// Forwards the load request, which carries the designer XML and the main window
            /// handle, to the child that owns this report.
            /// </summary>
            async Task IHandle<LoadReportEventMessage>.HandleAsync(LoadReportEventMessage message, CancellationToken cancellationToken)
            {
                if (message.Info.DestinationId == _reportVM.ReportId)
                {
                    await _responseStream.WriteAsync(new ReportEventMessageResponse { LoadReport = message });
                }
            }

            /// <summary>
            /// Forwards the attribute list built by GenerateDataSource so the child can create the
            /// matching data source in the designer.
            /// </summary>
            async Task IHandle<GenerateDataSourceEventMessage>.HandleAsync(GenerateDataSourceEventMessage message, CancellationToken cancellationToken)
            {
                if (message.Info.DestinationId == _reportVM.ReportId)
                {
                    await _responseStream.WriteAsync(new ReportEventMessageResponse { GenerateDataSource = message });
                }
            }

            /// <summary>
            /// Forwards the linked entity's attributes built by GenerateEntityAttributes to the
            /// child.
            /// </summary>
            async Task IHandle<GenerateEntityAttributesEventMessage>.HandleAsync(GenerateEntityAttributesEventMessage message, CancellationToken cancellationToken)
            {
                if (message.Info.DestinationId == _reportVM.ReportId)
                {
                    await _responseStream.WriteAsync(new ReportEventMessageResponse { GenerateEntityAttributes = message });
                }
            }

            /// <summary>
            /// Forwards a single-attribute request to the child when it is addressed to this
            /// report.
            /// </summary>
            async Task IHandle<AddEntityAttributeEventMessage>.HandleAsync(AddEntityAttributeEventMessage message, CancellationToken cancellationToken)
            {
                if (message.Info.DestinationId == _reportVM.ReportId)
                {
                    await _responseStream.WriteAsync(new ReportEventMessageResponse { AddEntityAttribute = message });
                }
            }

            /// <summary>
            /// Relays a shutdown request addressed to this report down the stream to the child.
            /// </summary>
            async Task IHandle<ShutdownEventMessage>.HandleAsync(ShutdownEventMessage message, CancellationToken cancellationToken)
            {
                if (message.Info.DestinationId == _reportVM.ReportId)
                {
                    await _responseStream.WriteAsync(new ReportEventMessageResponse { Shutdown = message });
                }
            }
        }

        /// <summary>
        /// Rejects a name that fails IsValidName by throwing, leaving the resource unchanged. A
        /// valid change also renames the tab and recomputes Path; in a project, UpdatePath then
        /// moves the existing file to match the new name.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public override string Name
        {
            get { return this.Resource.Name; }
            set
            {
                if (this.Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }
                    this.Resource.Name = value;
                    this.DisplayName = value;
                    this.UpdatePath();
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Hidden from the default property grid; inside an app it is edited through the
        /// check-combo editor added in CreateInspectableObjectBuilder.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DisplayName("Hub Definition")]
        public string HubDef
        {
            get { return this.Resource.HubDef; }
            set
            {
                if (this.Resource.HubDef != value)
                {
                    this.Resource.HubDef = value;
                    DirtyNotifyOfPropertyChange(nameof(HubDef));
                }
            }
        }

        /// <summary>
        /// Runtime state only, so changes are not marked dirty. Start sets it from the child's
        /// reported handle and TryClose resets it to zero.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public IntPtr Handle
        {
            get { return _handle; }
            set
            {
                if (_handle != value)
                {
                    _handle = value;
                    NotifyOfPropertyChange(() => Handle);
                }
            }
        }

        /// <summary>
        /// Holds the child process id once OnViewReady has launched it, and stays 0 before that. It
        /// is used as DestinationId on outgoing messages and compared with SourceId on incoming
        /// ones.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int ReportId
        {
            get { return _reportId; }
            private set
            {
                if (_reportId != value)
                {
                    _reportId = value;
                    NotifyOfPropertyChange(() => ReportId);
                }
            }
        }

        public ReportTypeEnum Type
        {
            get { return this.Resource.Type; }
            set
            {
                if (this.Resource.Type != value)
                {
                    this.Resource.Type = value;
                    DirtyNotifyOfPropertyChange(nameof(Type));
                }
            }
        }

        public override global::System.Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("Report.png");
            }
        }

        /// <summary>
        /// On-disk location computed by UpdatePath from ReportPath or the project folder; it is not
        /// stored in the resource.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public string Path { get; set; }

        [global::System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return this.Resource.Label; }
            set
            {
                if (this.Resource.Label != value)
                {
                    this.Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string Description
        {
            get { return this.Resource.Description; }
            set
            {
                if (this.Resource.Description != value)
                {
                    this.Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }

        public string Author
        {
            get { return this.Resource.Author; }
            set
            {
                if (this.Resource.Author != value)
                {
                    this.Resource.Author = value;
                    DirtyNotifyOfPropertyChange(nameof(Author));
                }
            }
        }

        [global::System.ComponentModel.DisplayName("Application Name")]
        public string AppName
        {
            get { return this.Resource.AppName; }
            set
            {
                if (this.Resource.AppName != value)
                {
                    this.Resource.AppName = value;
                    DirtyNotifyOfPropertyChange(nameof(AppName));
                }
            }
        }

        [global::System.ComponentModel.DisplayName("Currency Format")]
        public CurrencyFormatType CurrencyFormat
        {
            get { return this.Resource.ReportSettings.CurrencyFormat; }
            set
            {
                if (this.Resource.ReportSettings.CurrencyFormat != value)
                {
                    this.Resource.ReportSettings.CurrencyFormat = value;
                    DirtyNotifyOfPropertyChange(nameof(CurrencyFormat));
                }
            }
        }

        public ReportEditor Editor
        {
            get { return this.Resource.Editor; }
            set
            {
                if (this.Resource.Editor != value)
                {
                    this.Resource.Editor = value;
                    DirtyNotifyOfPropertyChange(nameof(Editor));
                }
            }
        }

        /// <summary>
        /// Pointing the report at a different file closes the open designer before Path is
        /// recomputed, so the designer is not left editing the previous content.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DisplayName("Report Path")]
        public string ReportPath
        {
            get { return this.Resource.DesignerData.Ref; }
            set
            {
                if (this.Resource.DesignerData.Ref != value)
                {
                    this.Resource.DesignerData.Ref = value;
                    this.TryClose();
                    this.UpdatePath();
                    DirtyNotifyOfPropertyChange(nameof(ReportPath));
                }
            }
        }

        /// <summary>
        /// Maps the resource's stored boolean type to a nullable bool and back through
        /// BooleanTypeHelper; the comparison is made on the nullable value, so null counts as a
        /// distinct third state.
        /// </summary>
        [global::System.ComponentModel.DisplayName("Standard Header")]
        public bool? StandardHeader
        {
            get { return BooleanTypeHelper.ToNullableBoolean(this.Resource.ReportSettings.StandardHeader); }
            set
            {
                var currentValue = BooleanTypeHelper.ToNullableBoolean(this.Resource.ReportSettings.StandardHeader);
                if (currentValue != value)
                {
                    this.Resource.ReportSettings.StandardHeader = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange(nameof(StandardHeader));
                }
            }
        }

        [global::System.ComponentModel.DisplayName("Standard Footer")]
        public bool? StandardFooter
        {
            get { return BooleanTypeHelper.ToNullableBoolean(this.Resource.ReportSettings.StandardFooter); }
            set
            {
                var currentValue = BooleanTypeHelper.ToNullableBoolean(this.Resource.ReportSettings.StandardFooter);
                if (currentValue != value)
                {
                    this.Resource.ReportSettings.StandardFooter = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange(nameof(StandardFooter));
                }
            }
        }

        /// <summary>
        /// Inverse view of _started. Setting true clears _started and setting false sets it; the
        /// guard passes only when the value actually changes. For example, with _started true
        /// (IsLoading false), assigning true finds _started == value, flips _started to false and
        /// notifies. While _started is false, TryClose refuses to close.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool IsLoading
        {
            get
            {
                return !_started;
            }
            set
            {
                if (_started == value)
                {
                    _started = !value;
                    NotifyOfPropertyChange(() => IsLoading);
                }
            }
        }

        public CollectionViewModel<DataSourceViewModel> DataSources { get; private set; }

        public CollectionViewModel<ReportParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Decides whether the report sits under an AppViewModel or a project, which selects the
        /// child collections, the inspector editors, the path rules and whether Save writes a file.
        /// </summary>
        private bool IsInApp
        {
            get { return this.GetAncestorViewModel<AppViewModel>() != null; }
        }

        public override bool CanOpen
        {
            get { return true; }
        }

        /// <summary>
        /// Making descendants notify on modification lets edits inside data sources and parameters
        /// reach this report. The two menu items expose the MRT import and export.
        /// </summary>
        public ReportViewModel(alnevan.galnelio.report.Report report)
            : base(report)
        {
            this.DescendentsNotifyWhenModified = true;
            TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Import from MRT...", ExecuteAction = ImportMRT });
            TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Export to MRT...", ExecuteAction = ExportMRT });
        }

        /// <summary>
        /// Builds two matching things from one entity definition: the message that tells the
        /// designer which columns to create, mapping each attribute name to a designer data type,
        /// and a DataSourceViewModel that selects the same attributes from the entity under the
        /// alias dsName. The data source is added to the tree before the message is published to
        /// the child.
        /// </summary>
        public void GenerateDataSource(string entityDefName)
        {
            var dsName = ObjectNameHelper.GetObjectNameFromCompositeName(entityDefName);
            // Info starts empty; its DestinationId is filled in just before publishing, once the
            // data source has been added.
            GenerateDataSourceEventMessage message = new GenerateDataSourceEventMessage
            {
                Name = dsName,
                CurrencyFormat = (RemoteWpf.CurrencyFormatType)CurrencyFormat,
                Info = new EventMessageInfo { }
            };

            DataSourceViewModel dsVM = new DataSourceViewModel(new alnevan.galnelio.data.DataSource { Name = dsName });
            dsVM.From.EntityDef = entityDefName;
            dsVM.From.Type = FromSourceType.Entity;
            dsVM.From.Name = entityDefName;
            dsVM.From.Alias = dsName;

            // Ordering by name makes the generated columns appear alphabetically in both the
            // designer and the tree.
            foreach (var attribute in Shell.ApplicationService.GetAllAttributesForEntityDef(this.App.Resource, entityDefName).OrderBy(a => a.Name))
            {
                var attributeName = attribute.Name;
                // An entity-typed attribute is exposed through its short label, so an attribute
                // named Owner becomes Owner.ShortLabel in both the message and the select list.
                if (attribute.DataType == alnevan.galnelio.entity.EntityAttributeDataType.Entity)
                {
                    attributeName += ".ShortLabel";
                }

                // Skips a name already present, so two attributes that produce the same name yield
                // one column instead of a duplicate-key failure on the message's map.
                if (!message.Attributes.ContainsKey(attributeName))
                {
                    message.Attributes.Add(attributeName, ConvertAttributeDataType(attribute.DataType));
                    dsVM.Attributes.Add(new AttributeViewModel(new alnevan.galnelio.data.Select(ObjectNameHelper.CreateCompositeObjectName(dsVM.From.Alias, attributeName), 1)));
                }
            }
            // A standalone report is filtered to one entity, so the data source gets an EntityId
            // parameter and a where clause comparing its Id with that parameter as a Guid.
            if (this.Type == ReportTypeEnum.Standalone)
            {
                // Checked so that generating a second data source reuses the existing report-level
                // EntityId parameter rather than adding another one.
                if (!Parameters.Any(rp => rp.Name == "EntityId"))
                {
                    Parameters.Add(new ReportParameterViewModel(new ReportParameter { Name = "EntityId" }));
                }

                dsVM.Parameters.Add(new ParameterViewModel(new alnevan.galnelio.parameter.Parameter("EntityId", string.Empty)));
                dsVM.Where.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional())
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(dsName, "Id"),
                    Type = alnevan.galnelio.condition.ConditionalType.Attribute,
                    Operator = alnevan.galnelio.condition.OperatorType.Equals,
                    Parameter = "EntityId",
                    DataType = alnevan.galnelio.entity.EntityAttributeDataType.Guid
                });
            }
            this.DataSources.Children.Add(dsVM);

            // ReportId is the child's process id, so the child's forwarding handler picks up this
            // message only once the designer is running.
            message.Info.DestinationId = this.ReportId;
            this.EventAggregator.PublishOnBackgroundThread(message);
        }

        /// <summary>
        /// True only when the attribute resolves to an entity-typed attribute whose linked entity
        /// definition belongs to this app or one of the apps in its list. An attribute that cannot
        /// be resolved, or one without a linked definition, returns false early.
        /// </summary>
        public bool CanGenerateEntityAttributes(AttributeViewModel attribute)
        {
            EntityDefAttribute ead = ResolveAttribute(attribute).Item2;

            if (ead == null || string.IsNullOrEmpty(ead.LinkedEntityDefName))
            {
                return false;
            }

            var linkedAppName = ObjectNameHelper.GetAppNameFromRefValue(ead.LinkedEntityDefName);
            return ead != null && ead.DataType == alnevan.galnelio.entity.EntityAttributeDataType.Entity && this.App.AppListIncludingSelf.Any(a => a == linkedAppName);
        }

        /// <summary>
        /// Expands an entity-typed attribute into the attributes of the entity it links to, both in
        /// the designer and as child nodes under that attribute in the tree. It needs the designer
        /// to be open because the result is sent to the child. It assumes
        /// CanGenerateEntityAttributes has returned true, since ead is dereferenced without a
        /// check.
        /// </summary>
        public void GenerateEntityAttributes(AttributeViewModel attribute)
        {
            if (!IsOpen)
            {
                Shell.ShowMessage("Report", "The report is required to be open.", PackIconMaterialDesignKind.Alert);
                return;
            }

            using (var changingApp = new AppChanging())
            {
                var resolved = ResolveAttribute(attribute);
                var ead = resolved.Item2;
                var dataSourceVM = attribute.GetAncestorViewModel<DataSourceViewModel>();

                var attributes = Shell.ApplicationService.GetAllAttributesForEntityDef(this.App.Resource, ead.LinkedEntityDefName);

                GenerateEntityAttributesEventMessage message = new GenerateEntityAttributesEventMessage
                {
                    Info = new EventMessageInfo { DestinationId = this.ReportId },
                    AttributeName = ead.Name,
                    Cardinality = (RemoteWpf.Cardinality)ead.Cardinality,
                    LinkedEntityDefName = ead.LinkedEntityDefName,
                    ParentEntityDef = resolved.Item1,
                    CurrencyFormat = (RemoteWpf.CurrencyFormatType)CurrencyFormat,
                };
                foreach (var linkedAttribute in attributes)
                {
                    // The message keeps one entry per linked attribute name, so repeated names are
                    // not added twice.
                    if (!message.Attributes.ContainsKey(linkedAttribute.Name))
                    {
                        message.Attributes.Add(linkedAttribute.Name, ConvertAttributeDataType(linkedAttribute.DataType));
                    }
                    // Child node names combine the attribute's own last name part with the linked
                    // attribute's name; existing children with that name are kept rather than
                    // duplicated, so the expansion can be repeated.
                    var subAttributeName = ObjectNameHelper.CreateCompositeObjectName(ObjectNameHelper.GetObjectNameFromCompositeName(message.AttributeName), linkedAttribute.Name);
                    if (!attribute.Attributes.Any(a => a.Name == subAttributeName))
                    {
                        attribute.Attributes.Add(new AttributeViewModel(new alnevan.galnelio.data.Select(subAttributeName, 1)));
                    }
                }

                this.EventAggregator.PublishOnBackgroundThread(message);

                // A multi-part name is rebuilt through BuildPath from its named parts, and the
                // alias is set to the same value.
                if (ObjectNameHelper.IsMultiPartName(attribute.Name))
                {
                    attribute.Name = attribute.Alias = ObjectNameHelper.BuildPath(ObjectNameHelper.GetNamedParts(attribute.Name));
                }
                // Expanding both the attribute and its child collection shows the newly added
                // attributes right away.
                attribute.TreeIsExpanded = true;
                attribute.Attributes.TreeIsExpanded = true;
            }
        }

        /// <summary>
        /// Walks from the owning data source down through nested attribute view models, looking
        /// each name up in the entity definition reached so far and following entity links. It
        /// stops at the first name not found or the first attribute that is not entity-typed. It
        /// returns the definition searched last and the attribute found there, or null when the
        /// last lookup failed. For example, a data source on Order with the chain Customer then
        /// Address looks up Customer in Order, follows its link, and returns the Customer
        /// definition with its Address attribute.
        /// </summary>
        public (string parentEntityDef, EntityDefAttribute attribute) ResolveAttribute(AttributeViewModel attribute)
        {
            // Ancestors run from the attribute upward; collection wrappers are dropped, the walk
            // stops at this report, and the reversal puts the data source first. The cast on the
            // next line requires that first node to be a DataSourceViewModel.
            var attributeParent = attribute.GetThisAndAncestors().Where(vm => !(vm is ICollectionViewModel)).TakeWhile(vm => vm != this).Reverse();
            var currentEntityDef = ((DataSourceViewModel)attributeParent.First()).From.EntityDef;

            string parentEntityDef = null;
            EntityDefAttribute ead = null;
            foreach (var avm in attributeParent.OfType<AttributeViewModel>())
            {
                parentEntityDef = currentEntityDef;
                var attributes = Shell.ApplicationService.GetAllAttributesForEntityDef(this.App.Resource, currentEntityDef);
                var attrName = ObjectNameHelper.GetObjectNameFromCompositeName(avm.Name);
                ead = attributes.FirstOrDefault(a => a.Name == attrName);
                if (ead == null)
                {
                    break;
                }
                if (ead.DataType != alnevan.galnelio.entity.EntityAttributeDataType.Entity)
                {
                    break;
                }
                currentEntityDef = ead.LinkedEntityDefName;
            }

            return (parentEntityDef, ead);
        }

        /// <summary>
        /// Only a report inside an app gets the Data Sources and Parameters child collections and
        /// their menu items; in a project both properties stay null.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            if (IsInApp)
            {
                var resources = new ResourceCollectionViewModel<DataSourceViewModel, alnevan.galnelio.data.DataSource>("DataSource.png", Resource.DataSources, d => new DataSourceViewModel(d));
                resources.DisplayName = "Data Sources";
                DataSources = resources;
                DataSources.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Data Source...", ExecuteAction = AddDataSource });
                DataSources.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Generate Data Source...", ExecuteAction = GenerateDataSource });
                Children.Add(DataSources);

                var parameters = new ResourceCollectionViewModel<ReportParameterViewModel, alnevan.galnelio.report.ReportParameter>("Parameter.png", Resource.Parameters, r => new ReportParameterViewModel(r));
                parameters.DisplayName = "Parameters";
                Parameters = parameters;
                Parameters.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Parameter...", ExecuteAction = AddParameter });
                Children.Add(Parameters);
            }

            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Closing first makes removing the report from the tree also shut down its designer
        /// process.
        /// </summary>
        protected override void OnUninitializeViewModel()
        {
            if (IsOpen)
            {
                TryClose();
            }

            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The prompt validates with IsValidName; a cancelled or empty answer adds nothing.
        /// </summary>
        private void AddDataSource()
        {
            var name = Shell.ShowInput("New Data Source", "Enter a name for the data source:", "The name of the data source is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                this.DataSources.Children.Add(new DataSourceViewModel(new alnevan.galnelio.data.DataSource { Name = name }));
            }
        }

        private void AddParameter()
        {
            var name = Shell.ShowInput("New Parameter", "Enter a name for the parameter:", "The name of the parameter is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                this.Parameters.Children.Add(new ReportParameterViewModel(new ReportParameter { Name = name }));
            }
        }

        /// <summary>
        /// The prompt lists the app's entity definitions, and generation runs only when the user
        /// accepts a selection.
        /// </summary>
        private void GenerateDataSource()
        {
            if (!IsOpen)
            {
                Shell.ShowMessage("Report", "The report is required to be open.", PackIconMaterialDesignKind.Alert);
                return;
            }

            var itemSelectionPromptViewModel = new PromptSelectionViewModel<string>(this.App.EntityDefList);
            Shell.ShowInput("Generate Data Source", "Select an entity definition for the data source:", "The entity definition for the data source is invalid.", null, itemSelectionPromptViewModel);
            if (itemSelectionPromptViewModel.Accepted)
            {
                var entityDefName = itemSelectionPromptViewModel.SelectedItem;
                GenerateDataSource(entityDefName);
            }
        }

        /// <summary>
        /// Reads the whole file into the resource's designer XML, creating the XmlData holder when
        /// it is missing. Any failure, including a missing file, returns an UnloadedReportViewModel
        /// that carries the path and error message, so the caller still gets an item to show.
        /// </summary>
        public static async Task<IReportViewModel> LoadReport(alnevan.galnelio.report.Report report, string path)
        {
            try
            {
                string xmlText = null;
                using (StreamReader sr = new StreamReader(path))
                {
                    xmlText = await sr.ReadToEndAsync();
                }

                if (report.DesignerData.Xml == null)
                {
                    report.DesignerData.Xml = new alnevan.galnelio.xml.XmlData();
                }
                report.DesignerData.Xml.Value = xmlText;

                return new ReportViewModel(report) { Path = path };
            }
            catch (Exception e)
            {
                return new UnloadedReportViewModel { Path = path, Name = report.Name, Resource = report, Error = e.Message };
            }
        }

        /// <summary>
        /// Inside an app, label and description get editors that draw from and add to the app's
        /// label list, and HubDef gets a check-combo of the app's hub definitions; otherwise the
        /// base inspector is used unchanged.
        /// </summary>
        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            if (!IsInApp)
            {
                return base.CreateInspectableObjectBuilder();
            }

            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList, () => this.App.AddLabel(l => this.Label = l, true), new CultureLabelConverter()))
                    .WithEditor(this, e => e.Description, new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList, () => this.App.AddLabel(l => this.Description = l, true), new CultureLabelConverter()))
                    .WithEditor(this, a => a.HubDef, new CheckComboBoxEditorViewModel(this.App, () => this.App.HubDefList)));
        }

        /// <summary>
        /// Writes the designer XML to Path only for a dirty report outside an app; in an app the
        /// content stays in the resource. The directory is created first, and a read-only file is
        /// optionally checked out through source control before its read-only flag is cleared.
        /// </summary>
        public void Save()
        {
            if (!IsDirty || IsInApp)
            {
                return;
            }

            this.UpdatePath();

            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            if (FileHelper.IsReadOnly(Path))
            {
                if (Settings.Settings.CheckOutIfReadOnly)
                {
                    IoC.Get<SourceControlService>().CheckOut(Path);
                }
                FileHelper.RemoveReadOnly(Path);
            }

            EnsureXmlData();
            var xml = Resource.DesignerData.Xml.Value;
            // The stored XML may lack the declaration, for example after an MRT import; it is
            // prepended here, and the writer below omits its own declaration so the file ends up
            // with exactly one. Empty XML is written as an empty file.
            if (!string.IsNullOrEmpty(xml) && !xml.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>"))
            {
                xml = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + Environment.NewLine + xml;
            }

            using (XmlWriter writer = XmlWriter.Create(Path, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
            {
                writer.WriteRaw(xml);
            }
        }

        /// <summary>
        /// Before showing the designer, scans the report XML for Font elements on a background task
        /// and lists families that are not installed. The user can cancel, in which case base.Open
        /// is not called and the report stays closed.
        /// </summary>
        public override async void Open()
        {
            this.UpdatePath();

            var fontsNotInstalled = new List<string>();
            string reportSource = Resource.DesignerData?.Xml?.Value;
            if (!string.IsNullOrEmpty(reportSource))
            {
                if (IsInApp || File.Exists(reportSource))
                {
                    await Task.Factory.StartNew(() =>
                    {
                        using (var installedFonts = new InstalledFontCollection())
                        {
                            var foundFonts = new HashSet<string>();
                            using (var xmlReader = XmlReader.Create(new StringReader(reportSource)))
                            {
                                // Each Font element holds text whose family name precedes the
                                // first comma; for example, "Arial,10,Bold" gives "Arial", and
                                // text with no comma is used whole.
                                while (xmlReader.ReadToFollowing("Font"))
                                {
                                    string fontName, fontInfo = xmlReader.ReadElementContentAsString();
                                    if (!string.IsNullOrEmpty(fontInfo))
                                    {
                                        var firstCommaIndex = fontInfo.IndexOf(',');
                                        fontName = fontInfo;
                                        if (firstCommaIndex > -1)
                                        {
                                            fontName = fontInfo.Substring(0, firstCommaIndex);
                                        }
                                        // Each family is checked and reported at most once,
                                        // however many elements use it; installed names are
                                        // matched ignoring case.
                                        if (!foundFonts.Contains(fontName))
                                        {
                                            // skip adding cloud font -- reporting is automatically downloading it
                                            foundFonts.Add(fontName);
                                            if (fontName != "Noto Sans Disp" && !installedFonts.Families.Any(ff => ff.Name.Equals(fontName, StringComparison.CurrentCultureIgnoreCase)))
                                            {
                                                fontsNotInstalled.Add(fontName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    });
                    // The scan result is only read after the awaited task finishes, so the list is
                    // complete here.
                    if (fontsNotInstalled.Count > 0)
                    {
                        if (!Shell.ShowQuestion("Report", $"The report contains the following font(s) not installed: {string.Join(", ", fontsNotInstalled)}.\nAre you sure you want to continue?"))
                        {
                            return;
                        }
                    }
                }
            }
            base.Open();
        }

        /// <summary>
        /// Generation is deferred to OnViewReady because GenerateDataSource addresses its message
        /// by ReportId, which exists only once the child is running.
        /// </summary>
        public void OpenAndGenerate(string entityDef)
        {
            _entityDefToGenerate = entityDef;
            this.Open();
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        /// <summary>
        /// Does nothing while a ForceCloseContext is current on this thread, and refuses with a
        /// message while the designer is still loading. Otherwise it stops the child connection,
        /// the responsiveness check and this report's subscription before the base close.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            if (ThreadContext<ForceCloseContext>.Current != null)
            {
                return;
            }

            if (!_started)
            {
                Shell.ShowMessage("Report", "Please wait until the Report has finished loading.", PackIconMaterialDesignKind.Alert);
                return;
            }

            // Cleared first so the Exited handler, which closes only while _started is true, does
            // not close again or warn when the child exits in response to the shutdown sent by
            // Dispose.
            _started = false;
            _serviceImpl?.Dispose();
            _serviceImpl = null;
            this.EventAggregator.Unsubscribe(this);
            _checkRespondingTimer?.Dispose();
            _checkRespondingTimer = null;

            this.Handle = IntPtr.Zero;
            base.TryClose(dialogResult);
        }

        /// <summary>
        /// True once the child is running and the load message has been sent; see IsLoading for the
        /// inverse view.
        /// </summary>
        private bool _started;
        /// <summary>
        /// Polls the child every five seconds; CheckResponding nulls it when it kills a suspended
        /// child, which the Exited handler uses to choose its message.
        /// </summary>
        private Timer _checkRespondingTimer;
        private Process _process;
        /// <summary>
        /// Disposed and cleared by the nested service's Dispose and by the closing handler.
        /// </summary>
        private NamedPipeServer _server;
        private RemoteWpfServiceImpl _serviceImpl;

        private IntPtr _handle;
        private int _reportId;

        /// <summary>
        /// Launches the designer off the UI thread: it starts a named pipe server with the gRPC
        /// service bound, starts the child, hooks its exit, and blocks until the child signals
        /// ready or exits. On success it subscribes, sends the load message with the designer XML,
        /// runs any pending generation, and clears IsLoading.
        /// </summary>
        protected override async void OnViewReady(object view)
        {
            base.OnViewReady(view);

            var launched = await Task.Factory.StartNew(() =>
            {
                // Marking loading at once keeps TryClose from tearing things down while the launch
                // is still in progress.
                IsLoading = true;
                var exitedEventHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
                _process = null;
                // A new GUID gives each report its own pipe and ready-event name, so several open
                // reports do not collide.
                var name = "RemoteReportProcess." + Guid.NewGuid().ToString();
                // CurrentUserOnly limits connections to the pipe to the same user.
                _server = new NamedPipeServer(name, new NamedPipeServerOptions() { CurrentUserOnly = true });
                _serviceImpl = new RemoteWpfServiceImpl(this);
                // The service is bound before the server starts, so it is available as soon as the
                // child connects.
                RemoteWpfService.BindService(_server.ServiceBinder, _serviceImpl);
                _server.Start();
                (var readyEventHandle, _process) = StartReportProcess(name);
                // Exited is raised only when EnableRaisingEvents is set.
                _process.EnableRaisingEvents = true;

                // Wakes the launch wait below, then on the UI thread closes the tab if the report
                // had been running. A nonzero exit code gets a message: in the _started branch a
                // null timer can only mean CheckResponding killed a suspended child, because
                // TryClose clears _started before nulling it.
                var exitedHandler = new EventHandler((s, a) =>
                {
                    exitedEventHandle.Set();
                    Execute.BeginOnUIThread(() =>
                    {
                        if (_started)
                        {
                            if (_process.ExitCode != 0)
                            {
                                if (_checkRespondingTimer == null)
                                    Shell.ShowMessage("Stimulsoft Report", "The report has been suspended by Windows due to low resources. The Stimulsoft report has shutdown and the tab will now close.", PackIconMaterialDesignKind.Alert);
                                else
                                    Shell.ShowMessage("Stimulsoft Report", "The Stimulsoft report has shutdown and the tab will now close.", PackIconMaterialDesignKind.Alert);
                            }
                            this.TryClose();
                        }
                    });
                });
                _process.Exited += exitedHandler;

                // ReportId is set before the wait so that messages to and from this child are
                // matched correctly as soon as it connects.
                ReportId = _process.Id;
                // The first check runs five seconds after start and then every five seconds.
                _checkRespondingTimer = new Timer(CheckResponding, null, 5000, 5000);

                var result = WaitHandle.WaitAny(new WaitHandle[] { readyEventHandle, exitedEventHandle });
                // WaitAny is given no timeout, so the wait ends either on the ready event (index 0)
                // or on the process exit (index 1). Anything but the ready event means the launch
                // failed.
                if (result != 0)
                {
                    // Detaching the handler keeps the exit of a failed launch from triggering the
                    // normal close path; the failure is reported and closed on the UI thread
                    // instead.
                    if (_process != null)
                    {
                        _process.Exited -= exitedHandler;
                    }
                    Execute.BeginOnUIThread(() =>
                    {
                        Shell.ShowMessage("Stimulsoft Report", "The Stimulsoft report failed to launch.", PackIconMaterialDesignKind.Alert);
                        IsLoading = false;
                        this.TryClose();
                    });
                    return false;
                }
                return true;
            });
            // On failure, loading state and closing are already handled by the UI callback queued
            // above.
            if (!launched)
            {
                return;
            }

            // The view model subscribes itself only after a successful launch, so save, closing
            // and modification messages are handled only while the designer runs.
            EventAggregator.Subscribe(this);

            // The child receives the main window handle and the designer XML, an empty string when
            // the resource has none.
            var message = new LoadReportEventMessage
            {
                Info = new EventMessageInfo { DestinationId = this.ReportId },
                Handle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle.ToInt64(),
                Content = Resource.DesignerData?.Xml?.Value ?? string.Empty
            };
            EventAggregator.PublishOnBackgroundThread(message);

            if (!string.IsNullOrEmpty(_entityDefToGenerate))
            {
                // The pending generation runs inside an AppChanging scope and is cleared
                // afterwards, so it happens once per OpenAndGenerate.
                using (var changingApp = new AppChanging())
                {
                    GenerateDataSource(_entityDefToGenerate);
                }
                _entityDefToGenerate = null;
            }

            // IsLoading false sets _started, which allows TryClose and arms the Exited handler's
            // close path.
            IsLoading = false;
        }

        /// <summary>
        /// Runs on a timer thread. Refresh updates the process snapshot; the child counts as
        /// suspended when its first thread is waiting with reason Suspended, and a process with no
        /// threads does not count. A suspended child is killed and the timer is disposed.
        /// </summary>
        private void CheckResponding(object state)
        {
            _process.Refresh();
            bool suspended;
            try
            {
                suspended = _process.Threads.Count > 0 && _process.Threads[0].ThreadState == System.Diagnostics.ThreadState.Wait && _process.Threads[0].WaitReason == ThreadWaitReason.Suspended;
            }
            catch (InvalidOperationException)
            {
                // The process has already exited.
                return;
            }
            if (suspended)
            {
                // The null check inside the lock lets only one timer tick kill the process;
                // leaving the timer null also tells the Exited handler to show the low-resources
                // message.
                lock (_process)
                {
                    if (_checkRespondingTimer == null)
                        return;
                    _checkRespondingTimer?.Dispose();
                    _checkRespondingTimer = null;
                    _process.Kill();
                }
            }
        }

        /// <summary>
        /// Creates the named manual-reset ready event before starting the child, so the event
        /// exists when the child opens it by name. The executable is taken from a RemoteReport
        /// folder beside this assembly, and an InvalidOperationException is thrown if it is
        /// missing. The child gets the pipe name and this process's id as arguments and runs
        /// without a window.
        /// </summary>
        private (WaitHandle ready, Process process) StartReportProcess(string name)
        {
            var readyEventName = name + ".Ready";
            var readyEventHandle = new EventWaitHandle(false, EventResetMode.ManualReset, readyEventName);
            string reportFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), "RemoteReport");
            string remoteReportProcessName = @"RemoteReportProcess.exe";
            string remoteReportProcessPath = System.IO.Path.Combine(reportFolder, remoteReportProcessName);

            if (!File.Exists(remoteReportProcessPath))
            {
                throw new InvalidOperationException("Could not find file '" + remoteReportProcessPath + "'");
            }

            int processId;
            using (var currentProcess = Process.GetCurrentProcess())
            {
                processId = currentProcess.Id;
            }
            var process = Process.Start(new ProcessStartInfo
            {
                Arguments = $@"{name} {processId}",
                CreateNoWindow = true,
                UseShellExecute = false,
                FileName = remoteReportProcessPath,
                WorkingDirectory = reportFolder
            });

            return (readyEventHandle, process);
        }

        /// <summary>
        /// Disposes only the pipe server; the process, timer and subscription are left to TryClose.
        /// </summary>
        Task IHandle<ClosingEventMessage>.HandleAsync(ClosingEventMessage message, CancellationToken cancellationToken)
        {
            _server?.Dispose();
            _server = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces the designer content with the root element of a chosen .mrt file. XML, IO and
        /// access errors are shown and abort the import. On success the XML is stored, the parent
        /// wrapper is updated through OnViewModelChanged, the running designer is reloaded with the
        /// new content, and the report is marked dirty.
        /// </summary>
        private async void ImportMRT()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = "Stimulsoft Report MRT (*.mrt)|*.mrt";
            if (openFileDialog.ShowDialog() == true)
            {
                string xmlText = null;
                string path = openFileDialog.FileName;
                try
                {
                    using (XmlReader reportR = XmlReader.Create(path, new XmlReaderSettings { Async = true }))
                    {
                        // MoveToContent skips the declaration, so only the root element's outer
                        // XML is stored; Save adds the declaration back when writing.
                        reportR.MoveToContent();
                        xmlText = await reportR.ReadOuterXmlAsync();
                    }
                }
                catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
                {
                    Shell.ShowMessage("Report", e.Message, PackIconMaterialDesignKind.Alert);
                    return;
                }

                EnsureXmlData();
                Resource.DesignerData.Xml.Value = xmlText;
                OnViewModelChanged();
                var message = new LoadReportEventMessage
                {
                    Info = new EventMessageInfo { DestinationId = this.ReportId },
                    Content = Resource.DesignerData?.Xml?.Value ?? string.Empty,
                    Handle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle.ToInt64()
                };
                this.EventAggregator.PublishOnBackgroundThread(message);
                IsDirty = true;
            }
        }
        /// <summary>
        /// Writes a newline followed by the stored designer XML to the chosen file; EnsureXmlData
        /// guarantees there is a value to write, possibly empty.
        /// </summary>
        private async void ExportMRT()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Stimulsoft Report MRT (*.mrt)|*.mrt";
            if (saveFileDialog.ShowDialog() == true)
            {
                EnsureXmlData();
                string path = saveFileDialog.FileName;
                using (XmlWriter reportW = XmlWriter.Create(path, new XmlWriterSettings { Async = true }))
                {
                    await reportW.WriteRawAsync(Environment.NewLine);
                    await reportW.WriteRawAsync(Resource.DesignerData.Xml.Value);
                    await reportW.FlushAsync();
                }
            }
        }

        /// <summary>
        /// Creates an empty XmlData holder when missing, so callers can read or assign Value
        /// without a null check.
        /// </summary>
        private void EnsureXmlData()
        {
            if (Resource.DesignerData.Xml == null)
            {
                Resource.DesignerData.Xml = new alnevan.galnelio.xml.XmlData { Value = string.Empty };
            }
        }

        /// <summary>
        /// Works out Path. Inside an app, a relative ReportPath is taken against the app's folder.
        /// If that file is missing and this is not a new file, the path falls back to the apps
        /// source tree, rooted at the first three segments of appPath when it lies under that tree.
        /// For example, "C:\Alnevan\X\Source\Platform\Resources\Apps\..." gives
        /// "C:\Alnevan\X\Source\Platform\Resources\Apps\&lt;path&gt;". In a project, the path is
        /// always "&lt;project dir&gt;\Reports\&lt;Name&gt;.mrt".
        /// </summary>
        private void UpdatePath()
        {
            var path = ReportPath;
            if (IsInApp)
            {
                if (!string.IsNullOrEmpty(path) && !System.IO.Path.IsPathRooted(path))
                {
                    var appPath = App.Path;
                    // An app without its own path but with a dev group and a workspace definition
                    // takes the workspace file's path instead.
                    if (string.IsNullOrEmpty(appPath) && !string.IsNullOrEmpty(this.App.DevGroup) && this.App.WorkspaceDefinition != null)
                    {
                        appPath = this.App.WorkspaceDefinition.FullPath;
                    }

                    var testPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(appPath), path);
                    // Only an existing report whose file is absent next to the app falls back to
                    // the shared apps tree.
                    if (!_newFile && !File.Exists(testPath))
                    {
                        if (appPath.StartsWith(@"C:\Alnevan\", StringComparison.OrdinalIgnoreCase) && appPath.IndexOf(AlnevanAppsRelativePath, StringComparison.OrdinalIgnoreCase) > 0)
                        {
                            var reportPaths = appPath.Split(System.IO.Path.DirectorySeparatorChar);
                            testPath = System.IO.Path.Combine(reportPaths[0] + System.IO.Path.DirectorySeparatorChar.ToString(), reportPaths[1], reportPaths[2], AlnevanAppsRelativePath, path);
                        }
                        else
                        {
                            testPath = System.IO.Path.Combine(AlnevanAppsPath, path);
                        }
                    }

                    path = testPath;
                }
            }
            else
            {
                // A project report lives at Reports\<Name>.mrt beside the project file; for
                // example, Name "Sales" gives a path ending in Reports\Sales.mrt.
                var projectPath = this.GetAncestorViewModel<ProjectViewModel>()?.Path;
                if (!string.IsNullOrEmpty(projectPath))
                {
                    var reportPath = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(projectPath), "Reports"), Name + ".mrt");
                    // When the name or project changed, the existing file is moved to the new
                    // location; a failed move is ignored and Path still takes the new value.
                    if (!string.IsNullOrEmpty(Path) && Path != reportPath)
                    {
                        try
                        {
                            File.Move(Path, reportPath);
                        }
                        catch { }
                    }
                    path = reportPath;
                }
            }
            this.Path = path;
        }

        /// <summary>
        /// Maps an entity attribute type to the designer's data type, defaulting to String. Length
        /// and Percentage become Double, Ratio becomes Decimal, LongInteger becomes Long and
        /// Integer becomes Int32. Currency becomes Decimal only with the implicit localised
        /// currency format and otherwise stays String, so with any other format a currency column
        /// arrives in the designer as text.
        /// </summary>
        public DataType ConvertAttributeDataType(alnevan.galnelio.entity.EntityAttributeDataType attributeDataType)
        {
            DataType dataType = DataType.String;

            switch (attributeDataType)
            {
                case alnevan.galnelio.entity.EntityAttributeDataType.Length:
                case alnevan.galnelio.entity.EntityAttributeDataType.Percentage:
                    dataType = DataType.Double;
                    break;

                case alnevan.galnelio.entity.EntityAttributeDataType.Ratio:
                    dataType = DataType.Decimal;
                    break;

                case alnevan.galnelio.entity.EntityAttributeDataType.Currency:
                    if (CurrencyFormat == CurrencyFormatType.ImplicitL10NFormat)
                    {
                        dataType = DataType.Decimal;
                    }
                    break;

                case alnevan.galnelio.entity.EntityAttributeDataType.LongInteger:
                    dataType = DataType.Long;
                    break;

                case alnevan.galnelio.entity.EntityAttributeDataType.Integer:
                    dataType = DataType.Int32;
                    break;

                default:
                    break;
            }

            return dataType;
        }

        /// <summary>
        /// Once initialised, pushes the resource into the Report property of a parent LegacyReport
        /// view model, so a wrapping legacy report sees the updated content.
        /// </summary>
        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();

            if (IsViewModelInitialized)
            {
                var dynamicParent = GetParentViewModel<IDynamicViewModel<LegacyReport>>();
                dynamicParent?.SetPropertyValue(nameof(LegacyReport.Report), Resource);
            }
        }

        /// <summary>
        /// A save message carries an App, and only reports belonging to that App write their files.
        /// </summary>
        Task IHandle<SaveEventMessage>.HandleAsync(SaveEventMessage message, CancellationToken cancellationToken)
        {
            if(message.App == this.App)
                Save();
            return Task.CompletedTask;
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The clone copies the resource with new keys. It gets no process, path or report id.
            var reportResource = new alnevan.galnelio.report.Report(this.Resource, copyKeys: false);
            return new ReportViewModel(reportResource);
        }

        /// <summary>
        /// Ignores changes reported by other designers. A matching change marks the report dirty
        /// and stores the designer's XML in the resource. When the report referenced an external
        /// file, the reference and Path are cleared, leaving the stored XML as the report's
        /// content.
        /// </summary>
        Task IHandle<RemoteWpf.ReportModifiedEventMessage>.HandleAsync(ReportModifiedEventMessage message, CancellationToken cancellationToken)
        {
            if (message.Info.SourceId != this.ReportId)
                return Task.CompletedTask;

            IsDirty = true;

            if (!string.IsNullOrEmpty(ReportPath))
            {
                Resource.DesignerData.Ref = null;
                this.Path = null;
            }
            EnsureXmlData();
            Resource.DesignerData.Xml.Value = message.Content;
            OnViewModelChanged();
            return Task.CompletedTask;
        }
    }
}
