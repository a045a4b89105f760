using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.weather.loader;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace alnevan.galnelio.weather {
	/// <summary>
	/// An object for getting weather information
	/// </summary>
	public class WeatherController : ControllerBase {

		/// <summary>
		/// Creates a new weather controller
		/// </summary>
		/// <param name="settings">global controller settings</param>
		/// <param name="state">global controller state</param>
		public WeatherController(ControllerSettings settings,ControllerState state)
			: base(settings, state) {			
		}

		/// <summary>
		/// Gets the weather for a zip code
		/// </summary>
		/// <param name="request">the type of retrieval being requested</param>
		/// <param name="dataHandler">callback method to be called on completion or faliure</param>
		public void GetWeatherConditions(GetConditionsRequest request, DataResultHandler<List<WeatherConditions>> dataHandler)
		{
			// The parameter names below must match what the platform's weather command expects;
			// all are sent even when the request leaves them null.
			Command command = new Command(PlatformFeature.Weather, WeatherCommand.GetWeatherConditions);
			command.AddParameter("CountryCode", request.CountryCode);
			command.AddParameter("PostalCode", request.PostalCode);
			command.AddParameter("RequestType", request.RequestType);
			command.AddParameter("RequestStartDateTime", request.StartDateTime);
			command.AddParameter("RequestEndDateTime", request.EndDateTime);
			command.AddParameter("Date", request.Date);
			command.AddParameter("PartitionId", request.PartitionId);
			CommandController commandController = new CommandController(Settings, State);
			// Runs asynchronously; the handler is called from this callback, not before
			// ExecuteCommand returns.
			commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult) {
				DataResult<List<WeatherConditions>> dataResult = new DataResult<List<WeatherConditions>>(executeResult);
				// On failure Result stays unset, but the handler is still called so it can see the
				// errors carried by the result.
				if (executeResult.CompletedWithoutErrors)
				{
					var loader = new WeatherConditionsLoader();
					// Expects a WeatherConditionsSet element in the result XML; its child
					// conditions become the list in document order.
					var conditions = loader.CreateListFromXml(executeResult.ResultXml.Element("WeatherConditionsSet")).ToList();
					
					dataResult.Result = conditions;
				}
				processDataResult(dataResult, dataHandler);
			});
		}

	}

}
