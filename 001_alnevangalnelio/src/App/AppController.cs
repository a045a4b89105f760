/*
 * Sends app-related requests to the platform and turns the XML replies into typed results. Each
 * method builds a Command tagged with PlatformFeature.App and an AppCommand, adds named
 * parameters, and runs it through a new CommandController built from the inherited Settings and
 * State. Queries either await the command and return a DataResult, or hand the result to a
 * callback. In both cases the reply is parsed only when the command completed without errors, by
 * reading one named child element of ResultXml and passing it to a matching loader, and every
 * result then goes through processDataResult or processResult. Write commands send collections as
 * one serialized XML string parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.service;
using System.Xml.Linq;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.app;
using alnevan.galnelio.configuration;
using alnevan.galnelio.session;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.feature.dataselectors;
using alnevan.galnelio.controller;
using alnevan.galnelio.context;
using Jint;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.script;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.scenario;
using alnevan.galnelio.report;
using alnevan.galnelio.entity;
using System.Text.Json;
using System.Diagnostics.CodeAnalysis;
using alnevan.galnelio.cost;
using alnevan.galnelio.navigation;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// Each method creates its own Command and CommandController, so no per-request data is shared
    /// between calls; only the inherited Settings, State and ContextParameters are common to them.
    /// </summary>
    public class AppController : ControllerBase
    {
        public static int MaxRecentAppGroups = 10;

        public AppController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The context parameters are kept by the base class. Of the methods here, only
        /// GetAppInfoAsync passes ContextParameters on to its CommandController, so the other
        /// commands are sent without them.
        /// </summary>
        public AppController(ControllerSettings settings,
            ControllerState controllerState,
            ContextParameterCollection contextParameters) : base(settings, controllerState, contextParameters)
        {
        }

        /// <summary>
        /// Sends the parameterless GetDomainAppsInfo command and, on success, loads the
        /// GetDomainAppsInfo element with the session-aware loader. When the command reports
        /// errors, Result is not assigned here, so callers must check the result's status before
        /// reading it. ConfigureAwait(false) lets the code after the await resume off the caller's
        /// synchronization context.
        /// </summary>
        public async Task<DataResult<GetDomainAppsInfoResult>> GetDomainAppsInfoAsync()
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetDomainAppsInfo);
            CommandController commandController = new CommandController(Settings, State);
            var result = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);
            DataResult<GetDomainAppsInfoResult> dataResult = new DataResult<GetDomainAppsInfoResult>(result);

            if (result.CompletedWithoutErrors)
            {
                var getDomainAppsInfoResultElement = result.ResultXml.Element("GetDomainAppsInfo");
                dataResult.Result = new GetDomainAppsInfoResultLoader(Settings.Session).CreateFromXml(getDomainAppsInfoResultElement);
            }

            processDataResult(dataResult);
            return dataResult;
        }

        /// <summary>
        /// Sends five of the request's flags; the other AppInfoRequest fields that
        /// AppInfoRequestToCommand maps are not sent for this list query. The list is built inside
        /// the callback passed to ExecuteCommand and reaches dataResultHandler only through
        /// processDataResult.
        /// </summary>
        public void GetAllDomainApps(AppInfoRequest appInfoRequest, DataResultHandler<List<AppInfo>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetDomainApps);
            CommandController commandController = new CommandController(Settings, State);

            command.AddParameter("IncludeStatistic", appInfoRequest.IncludeStatistic);
            command.AddParameter("IncludeEntityDefs", appInfoRequest.IncludeEntityDefs);
            command.AddParameter("InstalledOnly", appInfoRequest.InstalledOnly);
            command.AddParameter("IncludeStoreVersion", appInfoRequest.IncludeStoreVersion);
            command.AddParameter("IncludeAllHostTypes", appInfoRequest.IncludeAllHostTypes);

            commandController.ExecuteCommand(command, (commandResult) =>
            {
                DataResult<List<AppInfo>> result = new DataResult<List<AppInfo>>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    var appInfosElement = commandResult.ResultXml.Element("AppInfos");
                    var appInfoLoader = new AppInfoLoader(Settings.Session);
                    // ToList materializes the loader's sequence, so the result holds a concrete
                    // List rather than a deferred enumeration over the XML.
                    result.Result = appInfoLoader.CreateListFromXml(appInfosElement).ToList();
                }
                processDataResult<List<AppInfo>>(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Looks up one app group by name within a partition; the group is loaded from the
        /// AppGroupInfo element only when the command succeeded.
        /// </summary>
        public async Task<DataResult<AppGroupInfo>> GetAppGroupInfoAsync(AppGroupInfoRequest appGroupInfoRequest)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetAppGroupInfo);
            command.AddParameter("AppGroupName", appGroupInfoRequest.Name);
            command.AddParameter("PartitionId", appGroupInfoRequest.PartitionId);
            CommandController commandController = new CommandController(Settings, State);
            var result = await commandController.ExecuteCommandAsync(command);

            DataResult<AppGroupInfo> dataResult = new DataResult<AppGroupInfo>(result);

            if (result.CompletedWithoutErrors)
            {
                var appGroupInfoLoader = new AppGroupInfoLoader(Settings.Session);
                dataResult.Result = appGroupInfoLoader.CreateFromXml(result.ResultXml.Element("AppGroupInfo"));
            }

            processDataResult(dataResult);
            return dataResult;
        }

        /// <summary>
        /// Uses the same request-to-parameter mapping as OpenAsync but sends GetAppInfo. Unlike
        /// every other method here, it passes ContextParameters into the CommandController.
        /// </summary>
        public async Task<DataResult<AppInfo>> GetAppInfoAsync(AppInfoRequest appInfoRequest)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetAppInfo);
            AppInfoRequestToCommand(command, appInfoRequest);
            CommandController commandController = new CommandController(Settings, State, ContextParameters);
            var result = await commandController.ExecuteCommandAsync(command);

            DataResult<AppInfo> dataResult = new DataResult<AppInfo>(result);

            if (result.CompletedWithoutErrors)
            {
                var appInfoLoader = new AppInfoLoader(Settings.Session);
                dataResult.Result = appInfoLoader.CreateFromXml(result.ResultXml.Element("AppInfo"));
            }
            
            processDataResult(dataResult);
            return dataResult;
        }

        public void GetApplicationEntityDefs(string appName, DataResultHandler<List<EntityDef>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetApplicationEntityDefs);
            command.AddParameter("AppName", appName);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                // Result starts as an empty list, so the handler receives a non-null list even
                // when the command fails or the reply has no EntityDefs element. On success, each
                // child element of EntityDefs becomes one EntityDef in document order; for
                // example, three children yield a three-item list.
                DataResult<List<EntityDef>> dataResult = new DataResult<List<EntityDef>>(executeResult)
                {
                    Result = new List<EntityDef>()
                };

                if (dataResult.CompletedWithoutErrors)
                {
                    var entityDefsElement = executeResult.ResultXml.Element("EntityDefs");
                    if (entityDefsElement is not null)
                    {
                        foreach (var entityDefElement in entityDefsElement.Elements())
                        {
                            // A new loader is created for each element, so no loader state carries
                            // over from one entity def to the next.
                            var entityDefResult = new EntityDefLoader();
                            dataResult.Result.Add(entityDefResult.CreateFromXml(entityDefElement));
                        }
                    }
                }
                processDataResult<List<EntityDef>>(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Sends GetEnabledApps for the partition and builds the list with EnabledAppLoader.
        /// GetReportablePartitionApps parses the same EnabledApps element shape, but for a
        /// different command.
        /// </summary>
        public void GetAvailablePartitionApps(long partitionId, DataResultHandler<List<EnabledApp>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetEnabledApps);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new DataResult<List<EnabledApp>>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    var enabledAppsElement = commandResult.ResultXml.Element("EnabledApps");
                    var enabledAppLoader = new EnabledAppLoader();
                    result.Result = enabledAppLoader.CreateEnabledAppListFromXml(enabledAppsElement);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Adapts the callback method to a Task. The returned task completes when the handler
        /// fires, carrying whatever DataResult was delivered, failures included, because SetResult
        /// is called unconditionally. The task stays pending for as long as the callback is not
        /// invoked.
        /// </summary>
        public Task<DataResult<List<EnabledApp>>> GetAvailablePartitionAppsAsync(long partitionId)
        {
            var tcs = new TaskCompletionSource<DataResult<List<EnabledApp>>>();
            GetAvailablePartitionApps(partitionId, (result) =>
            {
                tcs.SetResult(result);
            });

#pragma warning disable CS8619 // Nullability of reference types in value doesn't match target type.
            return tcs.Task;
#pragma warning restore CS8619 // Nullability of reference types in value doesn't match target type.
        }

        /// <summary>
        /// Returns the partition's configurable apps from the ConfigurableApps element.
        /// GetSharableApps parses the identical element shape but sends GetShareableApps instead.
        /// </summary>
        public void GetConfigurableAppConfigurations(long partitionId, DataResultHandler<List<ConfigurableApp>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetConfigurableApps);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new DataResult<List<ConfigurableApp>>(commandResult);

                if (result.CompletedWithoutErrors)
                {
                    var configurableAppLoader = new ConfigurableAppLoader();
                    result.Result = configurableAppLoader.CreateListFromXml(commandResult.ResultXml.Element("ConfigurableApps")).ToList();
                }
                processDataResult(result, dataResultHandler);
            });
        }

        public void GetSharableApps(long partitionId, DataResultHandler<List<ConfigurableApp>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetShareableApps);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new DataResult<List<ConfigurableApp>>(commandResult);

                if (result.CompletedWithoutErrors)
                {
                    var configurableAppLoader = new ConfigurableAppLoader();
                    result.Result = configurableAppLoader.CreateListFromXml(commandResult.ResultXml.Element("ConfigurableApps")).ToList();
                }
                processDataResult(result, dataResultHandler);
            });
        }

        public void GetDataSelectors(DataResultHandler<List<LegacyDataSelector>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetDataSelectors);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                DataResult<List<LegacyDataSelector>> result = new DataResult<List<LegacyDataSelector>>(commandResult);

                if (result.CompletedWithoutErrors)
                {
                    // Each child element of DataSelectors is wrapped in a PropertyCollection and
                    // becomes one LegacyDataSelector, keeping reply order. The list is created
                    // only on success, so on error Result is not assigned here.
                    var getDataSelectorsResult = commandResult.ResultXml.Element("DataSelectors");
                    result.Result = new List<LegacyDataSelector>();
                    foreach (var selectorXml in getDataSelectorsResult.Elements())
                    {
                        var dataSelector = new LegacyDataSelector(new alnevan.galnelio.property.PropertyCollection(selectorXml));
                        result.Result.Add(dataSelector);
                    }
                }
                processDataResult<List<LegacyDataSelector>>(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Reads the recent app groups list and, like GetDomainAppsInfoAsync, resumes with
        /// ConfigureAwait(false).
        /// </summary>
        public async Task<DataResult<List<AppGroupInfo>>> GetRecentAppGroupsAsync()
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetRecentAppGroups);
            CommandController commandController = new CommandController(Settings, State);
            var result = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<List<AppGroupInfo>> dataResult = new DataResult<List<AppGroupInfo>>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                var appGroupInfosElement = result.ResultXml.Element("AppGroupInfos");
                var appGroupInfoLoader = new AppGroupInfoLoader(Settings.Session);
                dataResult.Result = appGroupInfoLoader.CreateListFromXml(appGroupInfosElement).ToList();
            }

            processDataResult(dataResult);
            return dataResult;
        }

        public void GetReportablePartitionApps(long partitionId, DataResultHandler<List<EnabledApp>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetReportableApps);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new DataResult<List<EnabledApp>>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    var enabledAppsElement = commandResult.ResultXml.Element("EnabledApps");
                    var enabledAppLoader = new EnabledAppLoader();
                    result.Result = enabledAppLoader.CreateEnabledAppListFromXml(enabledAppsElement);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Serializes all groups into one XML element with the session-aware loader, then
        /// XML-encodes its string so the whole list travels as a single parameter value. Nothing is
        /// parsed from the reply; the ExecuteResult is returned as-is after processResult.
        /// </summary>
        public async Task<ExecuteResult> SaveRecentAppGroupsAsync(IEnumerable<AppGroupInfo> appGroupInfos)
        {
            XElement appGroupInfosElement = new AppGroupInfoLoader(Settings.Session).CreateListXml(appGroupInfos);

            Command command = new Command(PlatformFeature.App, AppCommand.SaveRecentAppGroups);
            command.AddParameter("AppGroupInfos", StringHelper.XmlEncode(appGroupInfosElement.ToString()));
            var commandController = new CommandController(Settings, State);
            var result = await commandController.ExecuteCommandAsync(command);

            processResult(result);
            return result;
        }

        /// <summary>
        /// Builds an Apps root with one App element per configuration, each holding Name and
        /// IsEnabled. For example, two configurations, A enabled and B disabled, give two App
        /// elements whose IsEnabled attributes read true and false. PartitionId and
        /// ConfirmationReceived go as separate parameters. resultHandler may be null here and is
        /// passed straight to processResult.
        /// </summary>
        public void SetPartitionAppVisibility(IEnumerable<AppConfiguration> appConfigurations, long partitionId, bool confirmationReceived, ResultHandler? resultHandler)
        {
            XElement appsElement = new XElement("Apps");

            foreach (AppConfiguration appConfiguration in appConfigurations)
            {
                appsElement.Add(new XElement("App",
                new XAttribute("Name", appConfiguration.AppName),
                new XAttribute("IsEnabled", appConfiguration.IsEnabled)));
            }

            Command command = new Command(PlatformFeature.App, AppCommand.SetPartitionAppVisibility);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("ConfirmationReceived", confirmationReceived);
            command.AddParameter("AppData", appsElement.ToString());

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Same shape as SetPartitionAppVisibility, but each App element carries its own
        /// PartitionId attribute, so one command can change visibility in several partitions. There
        /// is no top-level PartitionId parameter.
        /// </summary>
        public void SetPartitionAppListVisibility(IEnumerable<PartitionAppVisibility> partitionAppVisibilities, bool confirmationReceived, ResultHandler resultHandler)
        {
            XElement appsElement = new XElement("Apps");

            foreach (PartitionAppVisibility partitionAppVisibility in partitionAppVisibilities)
            {
                appsElement.Add(new XElement("App",
                    new XAttribute("Name", partitionAppVisibility.AppName),
                    new XAttribute("IsEnabled", partitionAppVisibility.IsEnabled),
                    new XAttribute("PartitionId", partitionAppVisibility.PartitionId)));
            }

            Command command = new Command(PlatformFeature.App, AppCommand.SetPartitionAppListVisibility);
            command.AddParameter("ConfirmationReceived", confirmationReceived);
            command.AddParameter("AppData", appsElement.ToString());

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Serializes the requested apps under an Apps root with AppLoader and XML-encodes the
        /// string into AppsXml. SkipVersionChecks and the target PartitionId are sent alongside it.
        /// </summary>
        public void InstallApps(InstallAppsRequest installAppsRequest, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.InstallApps);

            var apps = installAppsRequest.Apps;

            var appsElement = new AppLoader().CreateListXml(apps, "Apps");
            command.AddParameter("AppsXml", StringHelper.XmlEncode(appsElement.ToString()));
            command.AddParameter("SkipVersionChecks", installAppsRequest.SkipVersionChecks);
            command.AddParameter("PartitionId", installAppsRequest.PartitionId);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Sends only the encoded app list; the request's SkipVersionChecks and PartitionId are not
        /// added to this command.
        /// </summary>
        public void UpgradeApps(InstallAppsRequest installAppsRequest, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.UpgradeApps);

            var apps = installAppsRequest.Apps;
            var appsElement = new AppLoader().CreateListXml(apps, "Apps");
            command.AddParameter("AppsXml", StringHelper.XmlEncode(appsElement.ToString()));

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Upgrades a single app by name; the handler receives only a success or error Result, with
        /// no data.
        /// </summary>
        public void UpgradeApp(string appName, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.UpgradeApp);
            command.AddParameter("AppName", appName);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        public void GetCompiledAppDef(string appName, DataResultHandler<CompiledAppInfo> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetCompiledAppDef);
            command.AddParameter("AppName", appName);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                var result = new DataResult<CompiledAppInfo>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    var appElement = commandResult.ResultXml.Element("CompiledAppDef");
                    // AppDef holds the App child element serialized back to XML text. Revisions is
                    // null when the CompiledAppDef element has no Revisions attribute.
                    var compiledAppInfo = new CompiledAppInfo
                    {
                        AppDef = appElement.Element("App").ToString(),
                        Revisions = appElement.Attribute("Revisions")?.Value
                    };

                    result.Result = compiledAppInfo;
                }

                processDataResult<CompiledAppInfo>(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Returns the app's compiled scripts from the CompiledScripts element, materialized into a
        /// List in loader order.
        /// </summary>
        public void GetCompiledScripts(string appName, DataResultHandler<List<CompiledScript>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.GetCompiledScripts);
            command.AddParameter("AppName", appName);
            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, commandResult =>
            {
                DataResult<List<CompiledScript>> result = new DataResult<List<CompiledScript>>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    var compiledScriptsResult = commandResult.ResultXml.Element("CompiledScripts");
                    var compiledScriptLoader = new CompiledScriptLoader();
                    result.Result = compiledScriptLoader.CreateListFromXml(compiledScriptsResult).ToList();
                }
                processDataResult<List<CompiledScript>>(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Sends the Open command with the same parameters as GetAppInfoAsync and parses the
        /// AppInfo element the same way, but does not pass ContextParameters to the controller.
        /// </summary>
        public async Task<DataResult<AppInfo>> OpenAsync(AppInfoRequest appInfoRequest)
        {
            Command command = new Command(PlatformFeature.App, AppCommand.Open);
            AppInfoRequestToCommand(command, appInfoRequest);
            CommandController commandController = new CommandController(Settings, State);
            var result = await commandController.ExecuteCommandAsync(command);

            DataResult<AppInfo> dataResult = new DataResult<AppInfo>(result);

            if (result.CompletedWithoutErrors)
            {
                var appInfoLoader = new AppInfoLoader(Settings.Session);
                dataResult.Result = appInfoLoader.CreateFromXml(result.ResultXml.Element("AppInfo"));
            }

            processDataResult(dataResult);
            return dataResult;
        }

        /// <summary>
        /// Serializes the scenario and XML-encodes it into one parameter. The command result goes
        /// straight to processResult without being wrapped in a new Result, unlike the other write
        /// methods.
        /// </summary>
        public void RunScenario(long partitionId, Scenario scenario, ResultHandler resultHandler)
        {
            XElement scenarioXml = new ScenarioLoader().CreateXml(scenario);

            var command = new Command(PlatformFeature.App, AppCommand.RunScenario);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("Scenario", StringHelper.XmlEncode(scenarioXml.ToString()));

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Adds fifteen parameters, each named after its request field except Name, which is sent
        /// as AppName. GetAppInfoAsync and OpenAsync both use this, so they always send the same
        /// parameter set.
        /// </summary>
        private static void AppInfoRequestToCommand(Command command, AppInfoRequest appInfoRequest)
        {
            command.AddParameter("AppName", appInfoRequest.Name);
            command.AddParameter("PartitionId", appInfoRequest.PartitionId);
            command.AddParameter("IncludeConfiguration", appInfoRequest.IncludeConfiguration);
            command.AddParameter("IncludeAppEntities", appInfoRequest.IncludeAppEntities);
            command.AddParameter("IncludeEntityDefs", appInfoRequest.IncludeEntityDefs);
            command.AddParameter("IncludeUi", appInfoRequest.IncludeUi);
            command.AddParameter("IncludeStoreVersion", appInfoRequest.IncludeStoreVersion);
            command.AddParameter("IncludeAllHostTypes", appInfoRequest.IncludeAllHostTypes);
            command.AddParameter("IncludeConfigEntities", appInfoRequest.IncludeConfigEntities);
            command.AddParameter("IncludeCostConfiguration", appInfoRequest.IncludeCostConfiguration);
            command.AddParameter("IncludeDefaultView", appInfoRequest.IncludeDefaultView);
            command.AddParameter("IncludeLabels", appInfoRequest.IncludeLabels);
            command.AddParameter("IncludeStatistic", appInfoRequest.IncludeStatistic);
#pragma warning disable CS0618 // Type or member is obsolete
            command.AddParameter("IncludeFeatures", appInfoRequest.IncludeFeatures);
#pragma warning restore CS0618 // Type or member is obsolete
            command.AddParameter("IncludeChronicleInfo", appInfoRequest.IncludeChronicleInfo);
        }
    }
}
