/*
 * Builds an ApiServiceResult from the text of an HTTP result and returns it in every case. Parsing
 * runs only when the wrapped HTTP result reports no errors. In that case the text is unwrapped to
 * XML, and the common result fields, execution time and log flag are filled. Each Save, Execute
 * and Get child is then loaded by its own loader and appended, in that order.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.service.@get.loader;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.loader
{
    public class ServiceResultLoader
    {

        public ApiServiceResult CreateFromResult(DataResult<String> httpResult, SessionInstance session)
        {
            var serviceResult = new ApiServiceResult(httpResult);

            if (!serviceResult.HasErrors)
            {
                // The service options unwrapped along with the XML are not used here.
                ServiceOptions _;
                var resultXml = httpResult.Result.Unwrap(out _);

                ResultHelper.FillResult(resultXml, serviceResult);
                serviceResult.ExecutionTime = resultXml.GetLong("T");
                // Log is true only when L equals 1; any other value, such as 0 or 2, gives false.
                serviceResult.Log = resultXml.GetInt("L") == 1;

                var savesXml = resultXml.Element("Saves");
                if (savesXml != null)
                {
                    var saveResultLoader = new SaveResultLoader(session);

                    foreach (var saveXml in savesXml.Elements("Save"))
                    {
                        var saveResult = saveResultLoader.CreateFromXml(saveXml);
                        // Each child in turn overwrites the result's Id. The final Id is therefore
                        // that of the last Get if there is one, otherwise the last Execute,
                        // otherwise the last Save.
                        serviceResult.Id = saveResult.Id;
                        serviceResult.Saves.Add(saveResult);
                    }
                }

                var executesXml = resultXml.Element("Executes");
                if (executesXml != null)
                {
                    var executeResultLoader = new ExecuteResultLoader();

                    foreach (var executeXml in executesXml.Elements("Execute"))
                    {
                        var executeResult = executeResultLoader.CreateFromXml(executeXml);
                        serviceResult.Id = executeResult.Id;
                        serviceResult.Executes.Add(executeResult);
                    }
                }

                var getsXml = resultXml.Element("Gets");
                if (getsXml != null)
                {
                    var getResultLoader = new GetResultLoader(session);

                    foreach (var getXml in getsXml.Elements("Get"))
                    {
                        var getResult = getResultLoader.CreateFromXml(getXml);
                        serviceResult.Id = getResult.Id;
                        serviceResult.Gets.Add(getResult);
                    }
                }
            }

            return serviceResult;
        }
    }

}
