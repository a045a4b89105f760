/*
 * Sends culture commands through a new CommandController and reports back through callbacks.
 * GetCultureList parses the returned XML into a CultureList, while ApplyLabels pushes one
 * culture's label definition for a named application.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.culture
{
    public class CultureController : ControllerBase
    {
        public CultureController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        public void GetCultureList(DataResultHandler<CultureList> dataResultHandler)
        {
            Command command = new Command("Culture.GetList");

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (ExecuteResult result) =>
            {
                DataResult<CultureList> dataResult = new DataResult<CultureList>(result);

                // On errors no parsing happens and Result is left unset; processDataResult is
                // still called on that path.
                if (dataResult.CompletedWithoutErrors)
                {
                    CultureList results = new CultureListLoader().CreateFromXml(result.ResultXml);
                    dataResult.Result = results;
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// The culture here is the propertied Culture type, not the Culture class in this
        /// namespace; its Definition string is sent as the label XML.
        /// </summary>
        public void ApplyLabels(string appName, alnevan.galnelio.culture.propertied.Culture culture, ResultHandler resultHandler)
        {
            string labelXml = culture.Definition;
            Command command = new Command("Culture.ApplyLabels");
            command.Parameters.SetParameterValue("AppName", appName);
            // The label XML is XML-encoded before it becomes a parameter value; the reply is then
            // passed to processResult.
            command.Parameters.SetParameterValue("Labels", StringHelper.XmlEncode(labelXml));

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (ExecuteResult result) =>
            {
                processResult(result, resultHandler);
            });
        }
    }
}
