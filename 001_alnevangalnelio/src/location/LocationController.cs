/*
 * Client-side wrapper for location queries. Each public method builds a Command for the Location
 * feature, adds one parameter, and runs it through a new CommandController built from this
 * controller's Settings and State. The callback wraps the execute result in a DataResult and
 * parses the expected container from ResultXml with the matching loader, but only when the command
 * completed without errors. It then passes the DataResult and the caller's handler to
 * processDataResult, and on failure Result is left unset.
 */
using alnevan.galnelio.address;
using alnevan.galnelio.address.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.location.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.country.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.location
{
  public class LocationController : ControllerBase
  {
    public LocationController(ControllerSettings settings, ControllerState controllerState)
      : base(settings, controllerState)
    { }

    /// <summary>
    /// There is no return value; the outcome reaches processDataResult together with
    /// dataResultHandler, and cultureCode is sent as the CultureCode parameter.
    /// </summary>
    public void GetCountiesRegions(string cultureCode, DataResultHandler<List<CountyRegion>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.Location, LocationCommand.GetCountiesRegionsList);
      command.AddParameter("CultureCode", cultureCode);

      var commandController = new CommandController(Settings, State);
      // A new CommandController is created for each call, and the lambda is the completion
      // callback that receives executeResult.
      commandController.ExecuteCommand(command, executeResult =>
                                                {
                                                  var dataResult = new DataResult<List<CountyRegion>>(executeResult);

                                                  if(dataResult.CompletedWithoutErrors)
                                                  {
                                                    // Expects a CountiesRegions element directly under
                                                    // ResultXml, which CountyRegionLoader's own list
                                                    // method reads by picking its CountyRegion children.
                                                    var countiesRegionsXml = executeResult.ResultXml.Element("CountiesRegions");
                                                    var countiesRegionsLoader = new CountyRegionLoader();

                                                    dataResult.Result = countiesRegionsLoader.CreateListFromXml(countiesRegionsXml);
                                                  }

                                                  // Runs on both paths after Result is assigned, so
                                                  // the parsed list is in place before
                                                  // processDataResult receives it.
                                                  processDataResult(dataResult, dataResultHandler);
                                                });
    }

    public void GetCountries(string cultureCode, DataResultHandler<List<Country>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.Location, LocationCommand.GetCountriesList);
      command.AddParameter("CultureCode", cultureCode);

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, executeResult =>
                                                {
                                                  var dataResult = new DataResult<List<Country>>(executeResult);

                                                  if(dataResult.CompletedWithoutErrors)
                                                  {
                                                    // Reads the Countries element under ResultXml into
                                                    // Country objects with CountryLoader.
                                                    var countriesXml = executeResult.ResultXml.Element("Countries");
                                                    var countriesLoader = new CountryLoader();

                                                    dataResult.Result = countriesLoader.CreateListFromXml(countriesXml);
                                                  }

                                                  processDataResult(dataResult, dataResultHandler);
                                                });
    }

    public void GetStatesProvinces(string cultureCode, DataResultHandler<List<StateProvince>> dataResultHandler)
    {
      // Same pattern as GetCountiesRegions, but with the GetStatesProvincesList command.
      var command = new Command(PlatformFeature.Location, LocationCommand.GetStatesProvincesList);
      command.AddParameter("CultureCode", cultureCode);

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, executeResult =>
                                                {
                                                  var dataResult = new DataResult<List<StateProvince>>(executeResult);

                                                  if(dataResult.CompletedWithoutErrors)
                                                  {
                                                    // The StatesProvinces element holds the list, and
                                                    // StateProvinceLoader maps each StateProvince child.
                                                    var stateProvinceXml = executeResult.ResultXml.Element("StatesProvinces");
                                                    var stateProvinceLoader = new StateProvinceLoader();

                                                    dataResult.Result = stateProvinceLoader.CreateListFromXml(stateProvinceXml);
                                                  }

                                                  processDataResult(dataResult, dataResultHandler);
                                                });
    }

    /// <summary>
    /// Reverse lookup that turns a coordinate into candidate addresses, delivered through the
    /// handler.
    /// </summary>
    public void GetAddressesForGeoLocation(GeoLocation geoLocation, DataResultHandler<List<Address>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.Location, LocationCommand.GetAddressesForGeoLocation);
      // The location is serialized with GeoLocationLoader and sent as its XML string in the
      // GeoLocation parameter.
      var geoLocationXml = new GeoLocationLoader().CreateXml(geoLocation);
      command.AddParameter("GeoLocation", geoLocationXml.ToString());

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, executeResult =>
      {
        var dataResult = new DataResult<List<Address>>(executeResult);

        if (dataResult.CompletedWithoutErrors)
        {
          var addressXml = executeResult.ResultXml.Element("Addresses");
          var addressLoader = new AddressLoader();

          // ToList produces the List<Address> that the DataResult type requires.
          dataResult.Result = addressLoader.CreateListFromXml(addressXml).ToList();
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }

    public void GetGeoLocationsForAddress(Address address, DataResultHandler<List<GeoLocation>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.Location, LocationCommand.GetGeoLocationsForAddress);
      // AddressLoader turns the address into XML, and its string form goes in the Address
      // parameter.
      var addressXml = new AddressLoader().CreateXml(address);
      command.AddParameter("Address", addressXml.ToString());

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, executeResult =>
      {
        var dataResult = new DataResult<List<GeoLocation>>(executeResult);

        if (dataResult.CompletedWithoutErrors)
        {
          // GeoLocations is read with GeoLocationLoader, the same loader that serializes the
          // location in GetAddressesForGeoLocation.
          var geoLocationXml = executeResult.ResultXml.Element("GeoLocations");
          var geoLocationLoader = new GeoLocationLoader();

          dataResult.Result = geoLocationLoader.CreateListFromXml(geoLocationXml);
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }
  }
}
