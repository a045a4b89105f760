/*
 * Builds commands for the platform's Report feature, sends them through a CommandController and,
 * where needed, turns the replies into typed results. Report runs pass through one of the
 * execReport overloads, or a hand-built command in GetReport, and end in executePlatformReport.
 * That method adds the PartitionId and UserKey report parameters, the culture code, the extra
 * criteria and an operation-context header before sending. Lookups such as GetEntityDef,
 * GetReportParametersForReportFileItem and ValidateReportFile parse the reply XML inside the
 * callback and pass a DataResult to processDataResult. Report lists come either from a data source
 * query or from a kpi domain client, and both are awaited.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.service;
using alnevan.galnelio.service.@get;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.report.enums;
using System.Xml.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.file;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.context;
using System.Threading;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.kpi.domain.reports;
using alnevan.galnelio.file.loader;

namespace alnevan.galnelio.report
{
    /// <summary>
    /// Keeps no fields of its own: each call creates a fresh CommandController,
    /// DataSourceController or kpi client from the inherited Settings and State.
    /// </summary>
    public class ReportController : controller.ControllerBase
    {
        #region Constructors
        public ReportController(controller.ControllerSettings settings, controller.ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// GetAppReportsAsync reads the domain partition id from ContextParameters, and uses 0 when
        /// ContextParameters is null.
        /// </summary>
        public ReportController(controller.ControllerSettings settings, controller.ControllerState controllerState, ContextParameterCollection contextParameters)
            : base(settings, controllerState, contextParameters)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sends GetEntityDef and, only when it completes without errors, builds the EntityDef from
        /// the reply's EntityDef element. The handler always receives the result through
        /// processDataResult, so a failed call arrives without a parsed Result.
        /// </summary>
        public void GetEntityDef(string entityDefName, bool includeLookups, long partitionId, DataResultHandler<entity.EntityDef> resultHandler)
        {
            var command = new Command(PlatformFeature.Report, ReportCommand.GetEntityDef);

            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("IncludeLookups", includeLookups);
            command.AddParameter("PartitionId", partitionId);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                var result = new DataResult<entity.EntityDef>(executeResult);

                if (result.CompletedWithoutErrors)
                {
                    var entityDefLoader = new EntityDefLoader();
                    result.Result = entityDefLoader.CreateFromXml(executeResult.ResultXml.Element("EntityDef"));
                }

                this.processDataResult(result, resultHandler);
            }
            );
        }

        /// <summary>
        /// Runs the Get command through execReport with no partition list, report parameters or
        /// criteria. A null parameter list makes executePlatformReport skip its parameter block.
        /// </summary>
        public void GetReport(long? partitionId, string reportName, long reportEntityId, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.Get);
            execReport(partitionId, null, reportName, reportEntityId, null, null, commandName, executeResultHandler);
        }
        /// <summary>
        /// Builds the command itself rather than using execReport, so that it can add HubDef and
        /// IncludeLookupLists. A null partitionId is sent as "0" but reaches executePlatformReport
        /// still null.
        /// </summary>
        public void GetReport(long? partitionId, string reportName, string hubDef, long reportEntityId, bool includeLookupLists, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.Get);

            var command = new Command()
            {
                CommandName = commandName,
                ServiceType = ServiceType.Domain
            };

            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            command.AddParameter("ReportName", reportName);
            command.AddParameter("HubDef", hubDef);
            command.AddParameter("EntityId", reportEntityId.ToString());
            command.AddParameter("IncludeLookupLists", includeLookupLists);
            executePlatformReport(partitionId, null, null, executeResultHandler, command);
        }

        /// <summary>
        /// Forwards with String.Empty as HubDef, so the data source gets an empty string rather
        /// than null for that parameter.
        /// </summary>
        [Obsolete("This is only here for GALNELIO backward compatibility with older platform/host versions. It can be removed after version 2022.7")]
        public async Task<DataResult<List<Report>>> GetReportsByAppNameAsync(string appName, long partitionId)
        {
            return await GetLegacyReportsByAppNameAsync(appName, String.Empty, partitionId);
        }
        [Obsolete("This is only here for GALNELIO backward compatibility with older platform/host versions. It can be removed after version 2022.7")]
        public async Task<DataResult<List<Report>>> GetReportsByAppNameAsync(string appName, string hubDef, long partitionId)
        {
            return await GetLegacyReportsByAppNameAsync(appName, hubDef, partitionId);
        }
        /// <summary>
        /// Queries the alnevan_Report.ReportListData data source, filtered by App and HubDef within
        /// the given partition, and maps each returned entity to a Report through ReportLoader.
        /// processDataResult is given no handler, so the caller sees the outcome only through the
        /// returned task; on error the list is not assigned.
        /// </summary>
        public async Task<DataResult<List<Report>>> GetLegacyReportsByAppNameAsync(string appName, string hubDef, long partitionId)
        {
            var dataSource = new DataSource("alnevan_Report.ReportListData");
            dataSource.Parameters.SetParameterValue("App", appName);
            dataSource.Parameters.SetParameterValue("HubDef", hubDef);

            var controller = new DataSourceController(this.Settings, this.State);

            var criteria = new DataSourceCriteria(dataSource);
            criteria.PartitionId = partitionId;

            var result = await controller.GetAsync(dataSource, criteria);

            var dataResult = new DataResult<List<Report>>(result);

            if (dataResult.CompletedWithoutErrors)
            {
                var loader = new ReportLoader(this.Settings.Session);
                // The loader's method is applied to each entity in turn, giving one Report per
                // entity in the order the data source returned them.
                dataResult.Result = result.EntitySet.Entities.Select(loader.CreateFromEntity).ToList();
            }
            
            this.processDataResult(dataResult, null);
            return dataResult;
        }

        /// <summary>
        /// Builds the client context from the session's domain key, share id and profile key, where
        /// the key is null when there is no profile, plus the context's domain partition id. The
        /// partitionId argument is passed on separately to GetAppReports.
        /// </summary>
        public async Task<IEnumerable<ReportInfo>> GetAppReportsAsync(string appName, string hubDef, long partitionId)
        {
            var clientContext =
                kpiClientContext.CreateForDomainProject(Settings.Session, Settings.Session.Domain.Key,
                Settings.Session.DomainShareId,
                Settings.Session.DomainProfile?.Key.ToString(), ContextParameters?.DomainPartitionId ?? 0);

            var client = new kpiDomainClient(clientContext);

            return await client.Reports().GetAppReports(appName, partitionId, hubDef);
        }

        /// <summary>
        /// Serializes the file item to XML and XML-encodes the text so it can be carried as a
        /// single command parameter. On success the reply's Parameters element is read into a list.
        /// </summary>
        public void GetReportParametersForReportFileItem(FileItem reportFileItem, DataResultHandler<List<ReportParameter>> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Report, ReportCommand.GetReportParametersForReportFileItem);

            string xmlStr = StringHelper.XmlEncode(new FileItemLoader(this.Settings.Session).CreateXml(reportFileItem).ToString());

            command.AddParameter("ReportFileItem", xmlStr);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                var result = new DataResult<List<ReportParameter>>(executeResult);

                if (result.CompletedWithoutErrors)
                {
                    // This loader is created with a null session, unlike the session-bound loaders
                    // elsewhere in this class.
                    var loader = new ReportParameterLoader(null);
                    var parameters = loader.CreateListFromXml(executeResult.ResultXml.Element("Parameters"));
                    result.Result = parameters.ToList();
                }

                this.processDataResult(result, dataResultHandler);
            }
            );
        }

        /// <summary>
        /// Sends New with the partition as a string, where null becomes "0", and the app name. The
        /// raw execute result goes straight to the handler without parsing.
        /// </summary>
        public void NewReport(long? partitionId, string appName, ExecuteResultHandler executeResultHandler)
        {
            var command = new Command(PlatformFeature.Report, ReportCommand.New);

            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            command.AddParameter("AppName", appName);
            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        /// Delegates with no selected partitions, so no PartitionIds parameter is added to the
        /// command.
        /// </summary>
        public void RunQuickReport(long partitionId, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            RunQuickReport(partitionId, null, reportName, reportEntityId, reportParameters, additionalCriteria, executeResultHandler);
        }

        /// <summary>
        /// selectedPartitions is sent as PartitionIds only when it is non-null and has at least one
        /// element.
        /// </summary>
        public void RunQuickReport(long partitionId, IEnumerable<long> selectedPartitions, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);
            execReport(partitionId, selectedPartitions, reportName, reportEntityId, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        /// Partition-selection variant: each list in the selection is sent under its own parameter
        /// name only when it holds at least one id.
        /// </summary>
        public void RunQuickReport(long partitionId, string reportName, long reportEntityId,
            ReportPartitionSelection partitionSelection, List<ReportParameter> reportParameters,
            string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);
            execReport(partitionId, reportName, reportEntityId, partitionSelection, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        /// Runs a report for one entity: the entity id goes in as a non-interactive Integer report
        /// parameter named EntityId, while the command's own EntityId is 0. Because partitionId
        /// here is non-nullable, executePlatformReport also sets PartitionId in this list and adds
        /// UserKey.
        /// </summary>
        public void RunReportForReportViewer(long partitionId, long entityId, string reportName, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);

            var reportParameters = new List<ReportParameter>();
            reportParameters.Add(new ReportParameter(EntityAttributeDataType.Integer)
            {
                Name = "EntityId",
                Value = entityId,
                Interactive = false
            });

            execReport(partitionId, null, reportName, 0, reportParameters, null, commandName, executeResultHandler);
        }

        /// <summary>
        /// Identifies the report by data source report file name, so the command carries
        /// DataSourceReportFileName instead of ReportName and EntityId.
        /// </summary>
        public void RunQuickReport(long partitionId, string dataSourceReportFileName, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.Report, ReportCommand.RunQuick);
            execReport(partitionId, null, dataSourceReportFileName, reportParameters, additionalCriteria, commandName, executeResultHandler);
        }

        /// <summary>
        /// Sends the encoded report XML and HubDef with four date and time patterns taken from the
        /// session's formatting culture, or from the current thread culture when session is null.
        /// For en-US the short date pattern is "M/d/yyyy". IsXtraReport is added only when true, so
        /// the parameter is absent when false.
        /// </summary>
        public void SaveReport(string hubDef, Report report, ExecuteResultHandler executeResultHandler, alnevan.galnelio.session.SessionInstance session, bool isXtraReport = false)
        {
            var localTimeSettings = session != null ? System.Globalization.CultureInfo.GetCultureInfo(DateHelper.GetFormattingCultureCode(session)).DateTimeFormat : Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            string localDateFormat = localTimeSettings.ShortDatePattern;
            string localLongDateFormat = localTimeSettings.LongDatePattern;
            string localShortTimeFormat = localTimeSettings.ShortTimePattern;
            string localLongTimeFormat = localTimeSettings.LongTimePattern;

            var command = new Command(PlatformFeature.Report, ReportCommand.Save);

            command.AddParameter("ReportXml", getReportParameterXml(report));
            command.AddParameter("HubDef", hubDef);
            
            command.AddParameter("FormatDateShort", localDateFormat);
            command.AddParameter("FormatDateLong", localLongDateFormat);
            command.AddParameter("FormatTimeShort", localShortTimeFormat);
            command.AddParameter("FormatTimeLong", localLongTimeFormat);

            if (isXtraReport)
                command.AddParameter("IsXtraReport", true);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        /// On success collects the text of every ComponentName child under ComponentNames. If the
        /// reply has no ComponentNames element, Result is not assigned rather than set to an empty
        /// list.
        /// </summary>
        public void ValidateReportFile(FileItem reportFileItem, DataResultHandler<List<string>> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Report, ReportCommand.ValidateReportFile);

            string xmlStr = StringHelper.XmlEncode(new FileItemLoader(this.Settings.Session).CreateXml(reportFileItem).ToString());

            command.AddParameter("ReportFileItem", xmlStr);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                var result = new DataResult<List<string>>(executeResult);

                if (result.CompletedWithoutErrors)
                {
                    XElement componentNames = executeResult.ResultXml.Element("ComponentNames");

                    if (componentNames != null)
                    {
                        List<string> results = new List<string>();
                        foreach (XElement comp in componentNames.Elements("ComponentName"))
                        {
                            results.Add(comp.Value);
                        }

                        result.Result = results;
                    }
                }

                this.processDataResult(result, dataResultHandler);
            }
            );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Produces the report as XML-encoded text so the whole definition can travel as one
        /// command parameter.
        /// </summary>
        private string getReportParameterXml(Report report)
        {
            var loader = new ReportLoader(this.Settings.Session);
            return StringHelper.XmlEncode(loader.CreateXml(report).ToString());
        }
        
        /// <summary>
        /// Builds a Domain-service command named by commandName, adds PartitionId, an optional
        /// PartitionIds, ReportName and EntityId, and leaves report parameters, culture and sending
        /// to executePlatformReport.
        /// </summary>
        private void execReport(long? partitionId, IEnumerable<long> partitionIds, string reportName, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, string commandName, ExecuteResultHandler executeResultHandler)
        {
            var command = new Command()
            {
                CommandName = commandName,
                ServiceType = ServiceType.Domain
            };

            // GetValueOrDefault sends a null partition as "0"; a partition of 42 is sent as "42".
            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            // Checking for null before calling Any means both a missing list and an empty list
            // leave PartitionIds out.
            if (partitionIds != null && partitionIds.Any())
            {
                command.AddParameter("PartitionIds", partitionIds);
            }
            command.AddParameter("ReportName", reportName);
            command.AddParameter("EntityId", reportEntityId.ToString());
            executePlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Takes its partitions from a ReportPartitionSelection; a null selection sends only the
        /// single PartitionId.
        /// </summary>
        private void execReport(long? partitionId, string reportName, long reportEntityId,
            ReportPartitionSelection partitionSelection, List<ReportParameter> reportParameters,
            string additionalCriteria,
            string commandName, ExecuteResultHandler executeResultHandler)
        {
            var command = new Command()
            {
                CommandName = commandName,
                ServiceType = ServiceType.Domain
            };

            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            if (partitionSelection != null)
            {
                // "?.Any() == true" is false for both a null list and an empty list, so neither
                // adds a parameter.
                if (partitionSelection.SelectedPartitions?.Any() == true)
                {
                    command.AddParameter("PartitionIds", partitionSelection.SelectedPartitions);
                }
                if (partitionSelection.IncludePartitions?.Any() == true)
                {
                    command.AddParameter("IncludePartitionIds", partitionSelection.IncludePartitions);
                }
                if (partitionSelection.IncludeChildPartitions?.Any() == true)
                {
                    command.AddParameter("IncludeChildPartitionIds", partitionSelection.IncludeChildPartitions);
                }
                if (partitionSelection.ExcludePartitions?.Any() == true)
                {
                    command.AddParameter("ExcludePartitionIds", partitionSelection.ExcludePartitions);
                }
                if (partitionSelection.ExcludeChildPartitions?.Any() == true)
                {
                    command.AddParameter("ExcludeChildPartitionIds", partitionSelection.ExcludeChildPartitions);
                }
            }
            command.AddParameter("ReportName", reportName);
            command.AddParameter("EntityId", reportEntityId.ToString());
            executePlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Variant that also sends HubDef, placed between ReportName and EntityId.
        /// </summary>
        private void execReport(long? partitionId, IEnumerable<long> partitionIds, string reportName, string hubDef, long reportEntityId, List<ReportParameter> reportParameters, string additionalCriteria, string commandName, ExecuteResultHandler executeResultHandler)
        {
            var command = new Command()
            {
                CommandName = commandName,
                ServiceType = ServiceType.Domain
            };

            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            if (partitionIds != null && partitionIds.Any())
            {
                command.AddParameter("PartitionIds", partitionIds);
            }
            command.AddParameter("ReportName", reportName);
            command.AddParameter("HubDef", hubDef);
            command.AddParameter("EntityId", reportEntityId.ToString());
            executePlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Variant for data source report files: it sends neither ReportName nor EntityId.
        /// </summary>
        private void execReport(long? partitionId, IEnumerable<long> partitionIds, string dataSourceReportFileName, List<ReportParameter> reportParameters, string additionalCriteria, string commandName, ExecuteResultHandler executeResultHandler)
        {
            var command = new Command()
            {
                CommandName = commandName,
                ServiceType = ServiceType.Domain
            };

            command.AddParameter("PartitionId", partitionId.GetValueOrDefault().ToString());
            if (partitionIds != null && partitionIds.Any())
            {
                command.AddParameter("PartitionIds", partitionIds);
            }
            command.AddParameter("DataSourceReportFileName", dataSourceReportFileName);
            executePlatformReport(partitionId, reportParameters, additionalCriteria, executeResultHandler, command);
        }

        /// <summary>
        /// Finishes each report run. With a parameter list, it writes partitionId into an existing
        /// PartitionId parameter or appends a non-interactive Integer one, makes sure UserKey is
        /// present, and sends the list as encoded XML. The caller's list is changed in place, so a
        /// list reused across calls keeps these additions.
        /// </summary>
        private void executePlatformReport(long? partitionId, List<ReportParameter> reportParameters, string additionalCriteria, ExecuteResultHandler executeResultHandler, Command command)
        {
            var cultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            if (reportParameters != null)
            {
                // With a null partitionId, any PartitionId parameter already in the list keeps its
                // value.
                if (partitionId.HasValue)
                {
                    // The name match is case-sensitive, and only the first parameter named
                    // PartitionId is updated.
                    var partitionParam = reportParameters.FirstOrDefault((p) => (p.Name == "PartitionId"));
                    if (partitionParam != null)
                    {
                        partitionParam.Value = partitionId;
                    }
                    else
                    {
                        reportParameters.Add(new ReportParameter(EntityAttributeDataType.Integer)
                        {
                            Name = "PartitionId",
                            Value = partitionId,
                            Interactive = false
                        });
                    }
                }

                // Runs after the PartitionId step and before serialization, so the UserKey
                // parameter is included in the XML that is sent.
                updateUserKey(reportParameters);

                var loader = new ReportParameterLoader(this.Settings.Session);

                command.AddParameter("Parameters", StringHelper.XmlEncode(loader.CreateListXml(reportParameters).ToString()));

            }

            // Uses the session's formatting culture code when Settings, both session levels and
            // the code itself are all non-null; otherwise it falls back to the current thread's
            // culture name, such as "en-US".
            command.AddParameter("ReportCultureCode", Settings?.Session?.Session?.FormattingCultureCode ?? cultureName);
            command.AddParameter("AdditionalCriteria", additionalCriteria);

            // The command name also travels as the X-K-OperationContext HTTP header.
            var additionalHttpHeaders = new Dictionary<String, String>
            {
                { "X-K-OperationContext", command.CommandName }
            };

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, additionalHttpHeaders, executeResultHandler);
        }

        /// <summary>
        /// Appends a UserKey parameter holding the session's personal domain key when the list has
        /// none, or replaces the literal placeholder "{UserKey}" with that key. Any other existing
        /// value is left as it is.
        /// </summary>
        private void updateUserKey(IList<ReportParameter> reportParameters)
        {
            var userKeyParameter = reportParameters.Where(p => p.Name == "UserKey").FirstOrDefault();
            if (userKeyParameter == null)
            {
                // The initializer runs after the constructor, so the added parameter ends up with
                // DataType Text, not Integer.
                userKeyParameter = new ReportParameter(EntityAttributeDataType.Integer)
                {
                    Name = "UserKey",
                    Value = Settings.Session.PersonalDomainKey,
                    Interactive = false,
                    DataType = alnevan.galnelio.entity.EntityAttributeDataType.Text
                };

                reportParameters.Add(userKeyParameter);
            }
            else
            {
                if ((string)userKeyParameter.Value == "{UserKey}")
                {
                    userKeyParameter.Value = Settings.Session.PersonalDomainKey;
                }
            }
        }

        #endregion
    }
}
