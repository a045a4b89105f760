/*
 * Fetches time zone data through the platform's command service and turns the returned XML into
 * TimeZone objects. Each method builds a Command for the TimeZone feature with named parameters.
 * It runs the command through a new CommandController that shares this controller's settings and
 * state. It parses the result with TimeZoneLoader only when execution finished without errors,
 * then passes the DataResult to processDataResult. GetTimeZone reports through a callback handler;
 * GetTimeZonesAsync returns a task and passes no handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.timezone.loader;

namespace alnevan.galnelio.timezone
{
    public class TimeZoneController : ControllerBase
    {
        public TimeZoneController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        public void GetTimeZone(string cultureCode, Int64 timeZoneId, DataResultHandler<TimeZone> dataResultHandler)
        {
            var command = new Command(PlatformFeature.TimeZone, TimeZoneCommand.GetTimeZone);
            command.AddParameter("CultureCode", cultureCode);
            command.AddParameter("TimeZoneId", timeZoneId);

            var commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, new ExecuteResultHandler(
                executeResult =>
                {
                    var dataResult = new DataResult<TimeZone>(executeResult);
                    // On failure Result stays unset, but the DataResult built from the execute
                    // outcome still goes to processDataResult below.
                    if (executeResult.CompletedWithoutErrors)
                    {
                        //process the time zone
                        var loader = new TimeZoneLoader();
                        var timeZoneXml = executeResult.ResultXml.Element("TimeZone");
                        dataResult.Result = loader.CreateFromXml(timeZoneXml);
                    }

                    this.processDataResult(dataResult, dataResultHandler);
                }));
        }

        public async Task<DataResult<List<TimeZone>>> GetTimeZonesAsync(string cultureCode)
        {
            //build Command request
            var command = new Command(PlatformFeature.TimeZone, TimeZoneCommand.GetTimeZonesList);
            command.AddParameter("CultureCode", cultureCode);

            var commandController = new CommandController(this.Settings, this.State);
            // ConfigureAwait(false) lets the rest of this method resume on a thread-pool thread
            // instead of the caller's synchronization context, so code added below must not depend
            // on that context.
            var executeResult = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            var dataResult = new DataResult<List<TimeZone>>(executeResult);
            if (dataResult.CompletedWithoutErrors)
            {
                XElement timeZonesResultXml = executeResult.ResultXml.Element("TimeZones");
                var loader = new TimeZoneLoader();
                dataResult.Result = loader.CreateListFromXml(timeZonesResultXml).ToList();
            }
            //always process common data
            this.processDataResult(dataResult, null);
            return dataResult;
        }
    }
}
