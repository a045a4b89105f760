/*
 * Converts a ViewResult to and from an XElement named ViewResult: scalar values are read and
 * written by name, and each child section is handed to a loader for that section. The section
 * loaders are created once in the static constructor and shared by every instance and call.
 * CreateFromXml skips any section whose element is missing, while CreateXml writes the view and
 * DataSources always and several other sections only when they hold data. The hub result is stored
 * differently from the rest: its step event and entity data travel as JSON text inside the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;

using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.data.lookup.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.user;
using alnevan.galnelio.message;
using alnevan.galnelio.session;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.currency;
using alnevan.galnelio.utility;
using alnevan.galnelio.hook;
using alnevan.galnelio.hub;
using alnevan.galnelio.service;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.appList;
using alnevan.galnelio.hub.entity.pack;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Perform serialization and deserialization of ViewResult class objects.
    /// </summary>
    public class ViewResultLoader
    {
        /// <summary>
        /// Static fields, so every ViewResultLoader uses the same loader objects; the static
        /// constructor assigns them all before any instance method runs.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader;
        private static DataSourceLoader _dataSourceLoader;
        private static CompiledScriptLoader _compiledScriptLoader;
        private static EntityLoader _entityLoader;
        private static ViewLoader _viewLoader;
        private static WorkflowContextLoader _workflowContextLoader;
        private static DataSourceSelectAutoNumberLoader _dataSourceSelectAutoNumberLoader;
        private static LookupListLoader _lookupListLoader;

        static ViewResultLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _dataSourceLoader = new DataSourceLoader();
            _compiledScriptLoader = new CompiledScriptLoader();
            _entityLoader = new EntityLoader(null);
            _viewLoader = new ViewLoader();
            _workflowContextLoader = new WorkflowContextLoader();
            _dataSourceSelectAutoNumberLoader = new DataSourceSelectAutoNumberLoader();
            _lookupListLoader = new LookupListLoader();
        }

        /// <summary>
        /// Builds a ViewResult section by section, reading each child only when its element exists.
        /// DataSources, CompiledScripts and LookupLists are added to the collections the new
        /// ViewResult already holds, while BlockScripts, DataSourceAutoNumbers and ViewEntities are
        /// replaced by new lists.
        /// </summary>
        public ViewResult CreateFromXml(XElement viewResultXml)
        {
            var viewResult = new ViewResult();

            viewResult.DomainKey = viewResultXml.GetString("DomainKey");
            viewResult.ServiceUri = viewResultXml.GetString("ServiceUri");
            // Both email flags are read with false given as the default, matching the false
            // default CreateXml passes when writing them.
            viewResult.DisplayOutboundEmailDisabled = viewResultXml.GetBool("DisplayOutboundEmailDisabled", false);
            viewResult.AdhocEmailDisabled = viewResultXml.GetBool("AdhocEmailDisabled", false);

            // Only a null value is skipped here; an empty string would still be wrapped in a
            // DomainProfileKey.
            var domainProfileKey = viewResultXml.GetString("DomainProfileKey");
            if (domainProfileKey != null)
            {
                viewResult.DomainProfileKey = new DomainProfileKey(domainProfileKey);
            }

            viewResult.DomainCode = viewResultXml.GetString("DomainCode");

            var hostedDomainsXml = viewResultXml.Element("HostedDomains");
            if (hostedDomainsXml != null)
            {
                // HostedDomains is rebuilt from the element's properties under the name
                // HostedDomains; CreateXml writes this element from HostedDomains.Properties.
                var hostedDomainsProperties = new PropertyCollection(hostedDomainsXml, "HostedDomains");
                viewResult.HostedDomains = new HostedDomains(hostedDomainsProperties);
            }

            // Guid.Empty is the default, and CreateXml leaves the key out when it is Guid.Empty,
            // so an empty key and a missing one read back the same.
            viewResult.ParticipantTaskShadowKey = viewResultXml.GetGuid("ParticipantTaskShadowKey", Guid.Empty);
            viewResult.PartitionId = viewResultXml.GetString("PartitionId");

            var viewXml = viewResultXml.Element(ControlXml.View);
            if (viewXml != null)
            {
                // A new ViewLoader is created for each read here, whereas CreateXml writes the
                // view with the shared _viewLoader.
                var view = new ViewLoader().CreateFromXml(viewXml);
                viewResult.View = view;
            }

            var dataSourcesXml = viewResultXml.Element("DataSources");
            if (dataSourcesXml != null)
            {
                foreach (var dataSourceXml in dataSourcesXml.Elements("DataSource"))
                {
                    DataSource dataSource = _dataSourceLoader.CreateFromXml(dataSourceXml);
                    viewResult.DataSources.Add(dataSource);
                }
            }

            var compiledScriptsXml = viewResultXml.Element("CompiledScripts");
            if (compiledScriptsXml != null)
            {
                foreach (var compiledScriptXml in compiledScriptsXml.Elements("CompiledScript"))
                {
                    CompiledScript compiledScript = _compiledScriptLoader.CreateFromXml(compiledScriptXml);
                    viewResult.CompiledScripts.Add(compiledScript);
                }
            }

            // The entity sits one level down inside a SourceEntity wrapper, as CreateXml writes
            // it; a wrapper with no Entity child leaves SourceEntity unset.
            var sourceEntityXml = viewResultXml.Element("SourceEntity");
            if (sourceEntityXml != null)
            {
                var entityXml = sourceEntityXml.Element("Entity");
                if (entityXml != null)
                {
                    viewResult.SourceEntity = _entityLoader.CreateFromXml(entityXml);
                }
            }

            var blockScriptsXml = viewResultXml.Element("BlockScripts");
            if (blockScriptsXml != null)
            {
                viewResult.BlockScripts = _blockScriptLoader.CreateListFromXml(blockScriptsXml).ToList();
            }

            var workflowContextXml = viewResultXml.Element("WorkflowContext");
            if (workflowContextXml != null)
            {
                viewResult.WorkflowContext = _workflowContextLoader.CreateFromXml(workflowContextXml);
            }

            var dataSourceAutoNumbersXml = viewResultXml.Element("DataSourceAutoNumbers");
            if (dataSourceAutoNumbersXml != null)
            {
                viewResult.DataSourceAutoNumbers = _dataSourceSelectAutoNumberLoader.CreateListFromXml(dataSourceAutoNumbersXml).ToList();
            }

            var viewEntitiesXml = viewResultXml.Element("KeyedEntitySets");
            if (viewEntitiesXml != null)
            {
                var viewEntitiesBuilder = new KeyedEntitySetLoader();
                viewResult.ViewEntities = viewEntitiesBuilder.CreateListFromXml(viewEntitiesXml).ToList();
            }

            var currencyInfoXml = viewResultXml.Element("CurrencyInfo");
            if (currencyInfoXml != null)
            {
                // Currency info properties are built with an empty name, unlike HostedDomains
                // above, which is given its element name.
                var currencyInfoProperties = new PropertyCollection(currencyInfoXml, "");
                viewResult.CurrencyInfo = new CurrencyInfo(currencyInfoProperties);
            }

            viewResult.IsReadonly = viewResultXml.GetBool("IsReadonly");
            // AppScope falls back to AppScope.Default, the same default CreateXml passes when
            // writing it.
            viewResult.AppScope = viewResultXml.GetEnum<AppScope>("AppScope", AppScope.Default);
            viewResult.IsTask = viewResultXml.GetBool("IsTask");
            viewResult.IsTaskReassignDisabled = viewResultXml.GetBool("IsTaskReassignDisabled");
            viewResult.IsTaskDelegated = viewResultXml.GetBool("IsTaskDelegated");
            viewResult.ProjectDirectoryContactsAvailable = viewResultXml.GetBool("ProjectDirectoryContactsAvailable", false);

            // The hub step is stored as JSON text, so it is deserialized into a
            // PackedServiceCall<StepEvent> with AsyncServiceCall.JsonSettings and unpacked through
            // ServiceCall<StepEvent> to recover the event and its entity data.
            var hubResultXml = viewResultXml.Element("HubViewResult");
            if (hubResultXml != null)
            {
                var stepXml = hubResultXml.GetString("Step");
                AppListInfo listInfo = null;
                var listXml = hubResultXml.GetString("ListInfo");
                // A null or empty ListInfo value leaves ListInfo null, while HubInfo is always
                // created, even when its definition is missing.
                if (!String.IsNullOrEmpty(listXml))
                {
                    listInfo = new AppListInfo { Definition = listXml };
                }
                var hubXml = hubResultXml.GetString("HubInfo");
                var hubInfo = new HubInfo { Definition = hubXml };

                var ps = JsonConvert.DeserializeObject(stepXml, typeof(PackedServiceCall<StepEvent>), AsyncServiceCall.JsonSettings) as PackedServiceCall<StepEvent>;
                var step = new ServiceCall<StepEvent>(ps);

                viewResult.HubViewResult = new HubViewResult
                {
                    Step = step.Event,
                    EntityDatas = step.EntityDatas,
                    ListInfo = listInfo,
                    HubInfo = hubInfo
                };

            }

            // Lookup lists are appended with AddRange to the LookupLists collection the new
            // ViewResult already holds.
            var lookupListsXml = viewResultXml.Element("LookupLists");
            if (lookupListsXml != null)
            {
                var lookups = _lookupListLoader.CreateListFromXml(lookupListsXml);
                viewResult.LookupLists.AddRange(lookups);
            }

            return viewResult;
        }

        /// <summary>
        /// Writes scalar values first, then child elements in a fixed order: view, DataSources,
        /// compiled scripts, source entity, block scripts, workflow context, auto numbers, keyed
        /// entity sets and currency info, then the task flags, the hub result and lookup lists.
        /// </summary>
        public XElement CreateXml(ViewResult viewResult)
        {
            var viewResultXml = new XElement("ViewResult");
            viewResultXml.SetValue("DisplayOutboundEmailDisabled", viewResult.DisplayOutboundEmailDisabled, false);
            viewResultXml.SetValue("AdhocEmailDisabled", viewResult.AdhocEmailDisabled, false);
            // DomainKey, ServiceUri and PartitionId are written only when non-empty, so null and
            // an empty string both leave the value out.
            if (!String.IsNullOrEmpty(viewResult.DomainKey))
            {
                viewResultXml.SetValue("DomainKey", viewResult.DomainKey);
            }

            if (!String.IsNullOrEmpty(viewResult.ServiceUri))
            {
                viewResultXml.SetValue("ServiceUri", viewResult.ServiceUri);
            }

            if (viewResult.DomainProfileKey != null)
            {
                viewResultXml.SetValue("DomainProfileKey", viewResult.DomainProfileKey.ToString());
            }

            // The null-conditional makes a null HostedDomains count the same as one with no
            // domains, and either way no element is written.
            if (viewResult.HostedDomains?.Domains().Any() == true)
            {
                var hostedDomainsXml = viewResult.HostedDomains.Properties.CreateXml();
                viewResultXml.Add(hostedDomainsXml);
            }

            if (viewResult.ParticipantTaskShadowKey != Guid.Empty)
            {
                viewResultXml.SetValue("ParticipantTaskShadowKey", viewResult.ParticipantTaskShadowKey);
            }

            // DomainCode is written without the emptiness check the other strings get.
            viewResultXml.SetValue("DomainCode", viewResult.DomainCode);
            if (!String.IsNullOrEmpty(viewResult.PartitionId))
            {
                viewResultXml.SetValue("PartitionId", viewResult.PartitionId);
            }

            // The view element is added without a null check on View.
            viewResultXml.Add(_viewLoader.CreateXml(viewResult.View));

            // The DataSources wrapper is always written, even with no data sources, so readers
            // always find that element.
            var dataSourcesXml = new XElement("DataSources");
            foreach (var dataSource in viewResult.DataSources)
            {
                XElement dataSourceXml = _dataSourceLoader.CreateXml(dataSource);
                dataSourcesXml.Add(dataSourceXml);
            }
            viewResultXml.Add(dataSourcesXml);

            // Compiled scripts are written only when the list is non-null and has at least one
            // entry.
            if (viewResult.CompiledScripts != null && viewResult.CompiledScripts.Any())
            {
                var compiledScriptsXml = _compiledScriptLoader.CreateListXml(viewResult.CompiledScripts);
                viewResultXml.Add(compiledScriptsXml);
            }

            if (viewResult.SourceEntity != null)
            {
                var sourceEntityXml = new XElement("SourceEntity");
                sourceEntityXml.Add(_entityLoader.CreateXml(viewResult.SourceEntity));
                viewResultXml.Add(sourceEntityXml);
            }

            // Block scripts need a count above zero, so an empty list writes no BlockScripts
            // element.
            if (viewResult.BlockScripts != null && viewResult.BlockScripts.Count > 0)
            {
                var blockScriptsXml = _blockScriptLoader.CreateListXml(viewResult.BlockScripts, "BlockScripts");
                viewResultXml.Add(blockScriptsXml);
            }

            if (viewResult.WorkflowContext != null)
            {
                viewResultXml.Add(_workflowContextLoader.CreateXml(viewResult.WorkflowContext));
            }

            // Here only null is checked, so an empty auto-number list still writes an empty
            // DataSourceAutoNumbers element.
            if (viewResult.DataSourceAutoNumbers != null)
            {
                viewResultXml.Add(_dataSourceSelectAutoNumberLoader.CreateListXml(viewResult.DataSourceAutoNumbers, "DataSourceAutoNumbers"));
            }

            // Keyed entity sets are written only when present and non-empty, under the element
            // that CreateFromXml reads as KeyedEntitySets.
            if (viewResult.ViewEntities != null && viewResult.ViewEntities.Any())
            {
                var viewEntitesBuilder = new KeyedEntitySetLoader();
                viewResultXml.Add(viewEntitesBuilder.CreateListXml(viewResult.ViewEntities));
            }

            if (viewResult.CurrencyInfo != null)
            {
                var currencyInfoXml = viewResult.CurrencyInfo.Properties.CreateXml();
                viewResultXml.Add(currencyInfoXml);
            }

            viewResultXml.SetValue("IsReadonly", viewResult.IsReadonly, false);
            viewResultXml.SetValue("AppScope", viewResult.AppScope, AppScope.Default);
            viewResultXml.SetValue("IsTask", viewResult.IsTask, false);
            viewResultXml.SetValue("IsTaskReassignDisabled", viewResult.IsTaskReassignDisabled, false);
            viewResultXml.SetValue("IsTaskDelegated", viewResult.IsTaskDelegated, false);
            // This flag is written only when true, so a false value leaves no trace in the XML.
            if (viewResult.ProjectDirectoryContactsAvailable)
            {
                viewResultXml.SetValue("ProjectDirectoryContactsAvailable", true, false);
            }

            // Reverses the read path: the step event and entity data go into a ServiceCall, are
            // packed into a PackedServiceCall and serialized with the same JsonSettings
            // CreateFromXml uses to deserialize them.
            if (viewResult.HubViewResult != null)
            {
                var sc = new ServiceCall<StepEvent>();
                sc.Event = viewResult.HubViewResult.Step;
                sc.EntityDatas = viewResult.HubViewResult.EntityDatas;

                var hubResultXml = new XElement("HubViewResult");
                var ps = new PackedServiceCall<StepEvent>(sc);
                var stepXml = JsonConvert.SerializeObject(ps, AsyncServiceCall.JsonSettings);
                hubResultXml.SetValue("Step", stepXml);
                // HubInfo.Definition is read without a null check on HubInfo, while ListInfo is
                // written only when present, so a missing ListInfo reads back as null.
                hubResultXml.SetValue("HubInfo", viewResult.HubViewResult.HubInfo.Definition);
                if (viewResult.HubViewResult.ListInfo != null)
                {
                    hubResultXml.SetValue("ListInfo", viewResult.HubViewResult.ListInfo.Definition);
                }

                viewResultXml.Add(hubResultXml);
            }

            // Lookup lists are written only when the collection is non-null and has at least one
            // entry.
            if (viewResult.LookupLists != null && viewResult.LookupLists.Any())
            {
                var lookupListXml = _lookupListLoader.CreateListXml(viewResult.LookupLists);
                viewResultXml.Add(lookupListXml);
            }

            return viewResultXml;
        }
    }
}
