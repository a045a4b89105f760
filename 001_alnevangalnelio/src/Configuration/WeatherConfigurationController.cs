/*
 * Gets, saves and removes a weather configuration by sending commands for the weather
 * configuration feature through a new CommandController. Results come back through callbacks. For
 * get and save, the callback wraps the ExecuteResult in a DataResult. On success it parses the
 * "WeatherConfiguration" element of the result XML with WeatherConfigurationLoader. Then it hands
 * the result to processDataResult. Save first serializes the configuration with the same loader
 * and sends the encoded XML text as its parameter. Remove sends only the key's Id and passes the
 * raw result on.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
    public class WeatherConfigurationController : ControllerBase
    {
        public WeatherConfigurationController(ControllerSettings settings, ControllerState state) : base(settings, state)
        {
        }

        public void GetWeatherConfiguration(long partitionId, DataResultHandler<WeatherConfiguration> dataResultHandler)
        {
            var command = new Command(PlatformFeature.WeatherConfiguration, WeatherConfigurationCommand.GetWeatherConfiguration);
            command.AddParameter("PartitionId", partitionId);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                var dataResult = new DataResult<WeatherConfiguration>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var weatherConfigurationXml = executeResult.ResultXml.Element("WeatherConfiguration");
                    // When the element is absent, Result is left unset, but the handler is still
                    // called with a result that completed without errors.
                    if (weatherConfigurationXml != null)
                    {
                        var weatherConfigurationLoader = new WeatherConfigurationLoader();
                        dataResult.Result = weatherConfigurationLoader.CreateFromXml(weatherConfigurationXml);
                    }
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        public void SaveWeatherConfiguration(WeatherConfiguration weatherConfiguration, DataResultHandler<WeatherConfiguration> dataResultHandler)
        {
            var command = new Command(PlatformFeature.WeatherConfiguration, WeatherConfigurationCommand.SaveWeatherConfiguration);
            var weatherConfigurationLoader = new WeatherConfigurationLoader();
            var weatherConfigurationXml = weatherConfigurationLoader.CreateXml(weatherConfiguration);
            // The XML is converted to a string and encoded with StringHelper.XmlEncode before it
            // becomes the parameter value.
            command.AddParameter("WeatherConfiguration", StringHelper.XmlEncode(weatherConfigurationXml.ToString()));

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                var dataResult = new DataResult<WeatherConfiguration>(commandResult);
                // On success, the handler receives a new object parsed from the returned XML, not
                // the instance that was passed in to be saved.
                if (commandResult.CompletedWithoutErrors)
                {
                    weatherConfigurationXml = commandResult.ResultXml.Element("WeatherConfiguration");
                    weatherConfiguration = weatherConfigurationLoader.CreateFromXml(weatherConfigurationXml);
                    dataResult.Result = weatherConfiguration;
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        public void RemoveWeatherConfiguration(WeatherConfiguration weatherConfiguration, ExecuteResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.WeatherConfiguration, WeatherConfigurationCommand.RemoveWeatherConfiguration);
            // Only the key's Id identifies what to remove, so Key must not be null.
            command.AddParameter("EntityId", weatherConfiguration.Key.Id);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                // The outcome is passed through unchanged, with no XML parsing.
                processExecuteResult(executeResult, resultHandler);
            });
        }
    }
}
