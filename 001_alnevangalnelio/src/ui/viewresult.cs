/*
 * Carries everything a loaded view brings back: the View itself plus domain and partition details,
 * data sources, auto-number selects, compiled and block scripts, the source entity, workflow
 * context, view entities, lookup lists and task flags. ViewController fills one from the
 * ViewResult XML element through ViewResultLoader. The parameterless constructor starts five lists
 * empty and leaves the other members null or at their defaults. The copy constructor rebuilds the
 * view, the nested objects and the lists it covers through their copy constructors, skipping any
 * that are null in the source.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.app;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.data;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow;
using alnevan.galnelio.entity.data.lookup;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Its properties are plain get/set members, some backed by fields and some auto-implemented;
    /// setters store references and do not copy.
    /// </summary>
    public class ViewResult
    {
        #region fields

        /// <summary>
        /// The view is read in ViewController for its DomainShareId and controls; it starts null
        /// here and is set by the loader.
        /// </summary>
        private View _view;
        private string _domainKey;
        private string _serviceUri;
        private DomainProfileKey _domainProfileKey;
        private string _domainCode;
        private string _partitionId;
        /// <summary>
        /// A data source list held by the result itself, separate from View.DataSources.
        /// </summary>
        private List<DataSource> _dataSources;
        private List<DataSourceSelectAutoNumber> _dataSourceAutoNumbers;
        private List<CompiledScript> _compiledScripts;
        private List<BlockScript> _blockScripts;
        private Entity _sourceEntity;
        private WorkflowContext _workflowContext;
        /// <summary>
        /// Starts null even in the parameterless constructor, unlike the five lists created there.
        /// </summary>
        private List<KeyedEntitySet> _viewEntities;
        private bool _isReadonly;
        private bool _isTask;
        private HubViewResult _hubViewResult;
        private List<LookupList> _lookupLists;

        #endregion

        #region properties

        public View View
        {
            get { return _view; }
            set { _view = value; }
        }

        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        public string ServiceUri
        {
            get { return _serviceUri; }
            set { _serviceUri = value; }
        }

        /// <summary>
        /// These two flags are auto-properties with no backing field and default to false.
        /// </summary>
        public Boolean DisplayOutboundEmailDisabled { get; set; }

        public Boolean AdhocEmailDisabled { get; set; }

        public DomainProfileKey DomainProfileKey
        {
            get { return _domainProfileKey; }
            set { _domainProfileKey = value; }
        }

        public String DomainCode
        {
            get { return _domainCode; }
            set { _domainCode = value; }
        }

        /// <summary>
        /// Copied by building a new HostedDomains from a clone of the source's Properties.
        /// </summary>
        public HostedDomains HostedDomains { get; set; }

        public string PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public List<DataSource> DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value; }
        }

        public List<DataSourceSelectAutoNumber> DataSourceAutoNumbers
        {
            get { return _dataSourceAutoNumbers; }
            set { _dataSourceAutoNumbers = value; }
        }

        public List<CompiledScript> CompiledScripts
        {
            get { return _compiledScripts; }
            set { _compiledScripts = value; }
        }

        public List<BlockScript> BlockScripts
        {
            get { return _blockScripts; }
            set { _blockScripts = value; }
        }

        public Entity SourceEntity
        {
            get { return _sourceEntity; }
            set { _sourceEntity = value; }
        }

        public WorkflowContext WorkflowContext
        {
            get { return _workflowContext; }
            set { _workflowContext = value; }
        }

        public List<KeyedEntitySet> ViewEntities
        {
            get { return _viewEntities; }
            set { _viewEntities = value; }
        }

        public bool IsReadonly
        {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }

        public AppScope AppScope { get; set; }

        public Guid ParticipantTaskShadowKey { get; set; }

        public bool IsTask
        {
            get { return _isTask; }
            set { _isTask = value; }
        }

        public bool ProjectDirectoryContactsAvailable { get; set; }

        public bool IsTaskReassignDisabled { get; set; }

        public bool IsTaskDelegated { get; set; }

        public HubViewResult HubViewResult
        {
            get { return _hubViewResult; }
            set { _hubViewResult = value; }
        }

        public alnevan.galnelio.currency.CurrencyInfo CurrencyInfo { get; set; }

        public List<LookupList> LookupLists
        {
            get { return _lookupLists; }
            set { _lookupLists = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Only DataSources, DataSourceAutoNumbers, CompiledScripts, BlockScripts and LookupLists
        /// start non-null; View, SourceEntity, WorkflowContext, ViewEntities and the other object
        /// members start null.
        /// </summary>
        public ViewResult()
        {
            DataSources = new List<DataSource>();
            DataSourceAutoNumbers = new List<DataSourceSelectAutoNumber>();
            CompiledScripts = new List<CompiledScript>();
            BlockScripts = new List<BlockScript>();
            LookupLists = new List<LookupList>();
        }

        /// <summary>
        /// Only the members assigned below are carried over; any other property of the new instance
        /// keeps its default value. The source must not be null.
        /// </summary>
        public ViewResult(ViewResult viewResult)
        {
            if (viewResult.View != null)
            {
                View = new View(viewResult.View);
            }
            DomainKey = viewResult.DomainKey;
            ServiceUri = viewResult.ServiceUri;
            if (viewResult.DomainProfileKey != null)
            {
                DomainProfileKey = new DomainProfileKey(viewResult.DomainProfileKey);
            }
            DomainCode = viewResult.DomainCode;
            if (viewResult.HostedDomains != null)
            {
                // The new HostedDomains gets a clone of the source's Properties, not the same
                // object.
                HostedDomains = new HostedDomains(viewResult.HostedDomains.Properties.Clone());
            }
            IsTask = viewResult.IsTask;
            IsTaskReassignDisabled = viewResult.IsTaskReassignDisabled;
            IsTaskDelegated = viewResult.IsTaskDelegated;

            // Each covered list is always created, even when the source list is null, and each
            // element goes through its own copy constructor.
            DataSources = new List<DataSource>();
            if (viewResult.DataSources != null)
            {
                foreach (DataSource dataSource in viewResult.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }

            DataSourceAutoNumbers = new List<DataSourceSelectAutoNumber>();
            if (viewResult.DataSourceAutoNumbers != null)
            {
                foreach (DataSourceSelectAutoNumber dataSourceAutoNumber in viewResult.DataSourceAutoNumbers)
                {
                    DataSourceAutoNumbers.Add(new DataSourceSelectAutoNumber(dataSourceAutoNumber));
                }
            }

            CompiledScripts = new List<CompiledScript>();
            if (viewResult.CompiledScripts != null)
            {
                foreach (CompiledScript compiledScript in viewResult.CompiledScripts)
                {
                    CompiledScripts.Add(new CompiledScript(compiledScript));
                }
            }

            // SourceEntity and WorkflowContext stay null in the copy when they are null in the
            // source.
            if (viewResult.SourceEntity != null)
            {
                SourceEntity = new Entity(viewResult.SourceEntity, true);
            }

            BlockScripts = new List<BlockScript>();
            if (viewResult.BlockScripts != null)
            {
                foreach (BlockScript blockScript in viewResult.BlockScripts)
                {
                    BlockScripts.Add(new BlockScript(blockScript));
                }
            }

            if (viewResult.WorkflowContext != null)
            {
                WorkflowContext = new WorkflowContext(viewResult.WorkflowContext, true);
            }

            // LookupLists is copied last; each item is built with the same true second argument
            // used for SourceEntity and WorkflowContext.
            LookupLists = new List<LookupList>();
            if (viewResult.LookupLists != null)
            {
                foreach (LookupList lookupList in viewResult.LookupLists)
                {
                    LookupLists.Add(new LookupList(lookupList, true));
                }
            }
        }
        #endregion

        /// <summary>
        /// The element name a view result is read and written under.
        /// </summary>
        public static class Xml
        {
            /// <summary>
            /// Matches the literal element name that ViewController.processViewResult looks up in
            /// the command's result XML.
            /// </summary>
            public const string ViewResult = "ViewResult";
        }
    }
}
