/*
 * Sends portable-view requests to a command service and turns the replies into typed results. Each
 * public method builds a Command with a fixed name and parameters. It runs the command through a
 * new CommandController built from the inherited Settings and State, and handles the reply in a
 * callback. Read methods wrap the ExecuteResult in a DataResult and, when the call completed
 * without errors, parse a named child element of ResultXml with the matching loader before calling
 * processDataResult. Write methods serialize their argument with a loader, pass the XML text
 * through XmlEncode as a parameter, and hand the reply to processExecuteResult. Callers get
 * results only through the handler they pass in, never as a return value.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.portableview.loader;
using alnevan.galnelio.service.execute;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.portableview
{
    /// <summary>
    /// Keeps no state of its own; every method relies on the Settings and State held by
    /// ControllerBase.
    /// </summary>
    public class PortableViewController : ControllerBase
    {
        /// <summary>
        /// Forwards both arguments unchanged to the base constructor.
        /// </summary>
        public PortableViewController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        /// <summary>
        /// Fetches the templates of one portable view in one partition and delivers them to handler
        /// as a list.
        /// </summary>
        public void GetPortableViewTemplates(
            String appName,
            String portableViewName,
            long partitionId,
            common.DataResultHandler<List<portableview.PortableViewTemplate>> handler)
        {

             Command command = new Command("PortableView.GetTemplates");
            command.AddParameter("AppName", appName);
            command.AddParameter("PortableViewName", portableViewName);
            command.AddParameter("PartitionId", partitionId);


            // A new CommandController is created for each call, so no command state carries over
            // between requests.
            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                // The DataResult is built from the raw result before any parsing, so the status of
                // the call reaches processDataResult even when Result is never assigned.
                var dataResult = new common.DataResult<List<PortableViewTemplate>>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    PortableViewTemplateLoader loader = new PortableViewTemplateLoader();
                    // A reply with no PortableViewTemplates element is not an error here; Result
                    // keeps whatever value the DataResult constructor gave it.
                    XElement templatesElement = result.ResultXml.Element("PortableViewTemplates");
                    if (templatesElement != null)
                    {
                        List<PortableViewTemplate> templates = loader.CreateListFromXml(templatesElement);
                        // A null list from the loader is skipped the same way, so Result is only
                        // replaced by a real list.
                        if (templates != null)
                        {
                            // ToList builds a new list holding the same template objects, so the
                            // list given to the handler is separate from the loader's list.
                            dataResult.Result = templates.ToList();
                        }
                    }
                }

                // Reached on every path, whether the call failed, the element was missing or
                // parsing succeeded.
                processDataResult(dataResult, handler);
            });

        }


        /// <summary>
        /// Sends the same command as the overload above but adds no PortableViewName parameter; the
        /// reply is parsed the same way.
        /// </summary>
        public void GetPortableViewTemplates(
          String appName,
          long partitionId,
          common.DataResultHandler<List<portableview.PortableViewTemplate>> handler)
        {

            Command command = new Command("PortableView.GetTemplates");
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);


            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<List<PortableViewTemplate>>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    PortableViewTemplateLoader loader = new PortableViewTemplateLoader();
                    XElement templatesElement = result.ResultXml.Element("PortableViewTemplates");
                    if (templatesElement != null)
                    {
                        List<PortableViewTemplate> templates = loader.CreateListFromXml(templatesElement);
                        if (templates != null)
                        {
                            dataResult.Result = templates.ToList();
                        }
                    }
                }

                processDataResult(dataResult, handler);
            });

        }
        /// <summary>
        /// Sends the templates to save and, optionally, the templates to delete in one command.
        /// </summary>
        public void SavePortableViewTemplates(List<portableview.PortableViewTemplate> templates, List<portableview.PortableViewTemplate> deletedTemplates, ExecuteResultHandler resultHandler)
        {
            Command command = new Command("PortableView.SaveTemplates");
            PortableViewTemplateLoader loader = new PortableViewTemplateLoader();
            // The templates list is serialized whatever it holds; only deletedTemplates is checked
            // before use.
            XElement templatesElement = loader.CreateListXml(templates);

            // The list XML is turned into text and passed through StringHelper.XmlEncode, so it
            // travels as one string parameter.
            command.AddParameter("PortableViewTemplates", alnevan.galnelio.utility.StringHelper.XmlEncode(templatesElement.ToString()));

            // When deletedTemplates is null or empty, the DeletedPortableViewTemplates parameter
            // is left out entirely rather than sent empty.
            if (deletedTemplates != null && deletedTemplates.Any())
            {
                XElement deletedElement = loader.CreateListXml(deletedTemplates);
                command.AddParameter("DeletedPortableViewTemplates", alnevan.galnelio.utility.StringHelper.XmlEncode(deletedElement.ToString()));
            }

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                // The reply is not parsed; processExecuteResult gets it as is, together with the
                // caller's handler.
                processExecuteResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Puts the single template in a one-item list so that it is sent in the same list XML and
        /// under the same parameter name as SavePortableViewTemplates.
        /// </summary>
        public void ValidatePortableViewTemplate(PortableViewTemplate template, ExecuteResultHandler resultHandler)
        {
            Command command = new Command("PortableView.ValidateTemplate");
            PortableViewTemplateLoader loader = new PortableViewTemplateLoader();
            var templates = new List<PortableViewTemplate>();
            templates.Add(template);

            XElement templateElement = loader.CreateListXml(templates);

            command.AddParameter("PortableViewTemplates", alnevan.galnelio.utility.StringHelper.XmlEncode(templateElement.ToString()));

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, resultHandler);
            });
        }



        /// <summary>
        /// Fetches every portable view of an app and parses the reply's PortableViews element with
        /// PortableViewLoader.
        /// </summary>
        public void GetPortableViews(
        String appName,
        common.DataResultHandler<List<portableview.PortableView>> handler)
        {

            Command command = new Command("PortableView.GetPortableViews");
            command.AddParameter("AppName", appName);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<List<PortableView>>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    PortableViewLoader loader = new PortableViewLoader();
                    XElement templatesElement = result.ResultXml.Element("PortableViews");
                    if (templatesElement != null)
                    {
                        List<PortableView> templates = loader.CreateListFromXml(templatesElement);
                        if (templates != null)
                        {
                            dataResult.Result = templates.ToList();
                        }
                    }
                }

                processDataResult(dataResult, handler);
            });

        }
     

        /// <summary>
        /// Asks for the token sets of one view and keeps only the first set in the reply.
        /// </summary>
        public void GetPortableViewTemplateTokens(
            String appName,
            String portableViewName,
            common.DataResultHandler<PortableViewTokenSet> handler)
        {

            Command command = new Command("PortableView.GetPortableViewTemplateTokens");
            command.AddParameter("AppName", appName);
            command.AddParameter("PortableViewName", portableViewName);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<PortableViewTokenSet>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    PortableViewTokenSetLoader loader = new PortableViewTokenSetLoader();
                    XElement tokenSetsElement = result.ResultXml.Element("PortableViewTokenSets");
                    if (tokenSetsElement != null)
                    {
                        List<PortableViewTokenSet> tokenSets = loader.CreateListFromXml(tokenSetsElement);
                        if (tokenSets != null)
                        {
                            // FirstOrDefault returns null for an empty list, so a reply with no
                            // token sets gives a null Result rather than an error.
                            dataResult.Result = tokenSets.FirstOrDefault();
                        }
                    }
                }

                processDataResult(dataResult, handler);
            });

        }

        /// <summary>
        /// Uses the same command name as GetPortableViewTemplateTokens but without
        /// PortableViewName, and keeps every returned token set.
        /// </summary>
        public void GetPortableViewAppTemplateTokens(
            String appName,
            common.DataResultHandler<List<PortableViewTokenSet>> handler)
        {

            Command command = new Command("PortableView.GetPortableViewTemplateTokens");
            command.AddParameter("AppName", appName);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<List<PortableViewTokenSet>>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    PortableViewTokenSetLoader loader = new PortableViewTokenSetLoader();
                    XElement tokenSetsElement = result.ResultXml.Element("PortableViewTokenSets");
                    if (tokenSetsElement != null)
                    {
                        List<PortableViewTokenSet> tokenSets = loader.CreateListFromXml(tokenSetsElement);
                        if (tokenSets != null)
                        {
                            dataResult.Result = tokenSets.ToList();
                        }
                    }
                }

                processDataResult(dataResult, handler);
            });

        }


        //Configurations
        public void GetPortableViewConfiguration(long partitionId, String appName, common.DataResultHandler<PortableViewConfiguration> handler)
        {

            // Reads the configuration for an app and partition; the reply holds a single
            // PortableViewConfiguration element, not a list.
            Command command = new Command("PortableView.GetPortableViewConfiguration");
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<PortableViewConfiguration>(result);

                if (result.CompletedWithoutErrors)
                {
                    PortableViewConfigurationLoader loader = new PortableViewConfigurationLoader();
                    XElement configurationElement = result.ResultXml.Element("PortableViewConfiguration");
                    if (configurationElement != null)
                    {
                        // Unlike the list readers, the loader's output is not checked for null, so
                        // whatever CreateFromXml returns becomes Result.
                        PortableViewConfiguration configuration = loader.CreateFromXml(configurationElement);
                        dataResult.Result = configuration;
                    }
                }

                processDataResult(dataResult, handler);
            });

        }

        public void SavePortableViewConfiguration(PortableViewConfiguration configuration, ExecuteResultHandler resultHandler)
        {
            // Serializes the whole configuration with CreateXml and sends the encoded text as one
            // parameter.
            Command command = new Command("PortableView.SavePortableViewConfiguration");

            PortableViewConfigurationLoader loader = new PortableViewConfigurationLoader();
            XElement cardTemplateXml = loader.CreateXml(configuration);
            command.AddParameter("PortableViewConfiguration", alnevan.galnelio.utility.StringHelper.XmlEncode(cardTemplateXml.ToString()));

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, resultHandler);
            });
        }

        public void RemovePortableViewConfiguration(PortableViewConfiguration configuration, ExecuteResultHandler resultHandler)
        {
            // Sends the same encoded configuration XML as the save method, but under the remove
            // command, so the full object is passed and not only its key.
            Command command = new Command("PortableView.RemovePortableViewConfiguration");
            PortableViewConfigurationLoader loader = new PortableViewConfigurationLoader();
            XElement cardTemplateXml = loader.CreateXml(configuration);
            command.AddParameter("PortableViewConfiguration", alnevan.galnelio.utility.StringHelper.XmlEncode(cardTemplateXml.ToString()));

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, resultHandler);
            });
        }


        //Template configurations
        

        public void GetPortableViewTemplateConfiguration(long partitionId, String appName, common.DataResultHandler<PortableViewTemplateConfiguration> handler)
        {

            // Same flow as GetPortableViewConfiguration, but for the template configuration
            // element of an app and partition.
            Command command = new Command("PortableView.GetTemplateConfiguration");
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult result)
            {
                var dataResult = new common.DataResult<PortableViewTemplateConfiguration>(result);

                if (result.CompletedWithoutErrors)
                {
                    PortableViewTemplateConfigurationLoader loader = new PortableViewTemplateConfigurationLoader();
                    XElement configurationElement = result.ResultXml.Element("PortableViewTemplateConfiguration");
                    if (configurationElement != null)
                    {
                        PortableViewTemplateConfiguration configuration = loader.CreateFromXml(configurationElement);
                        dataResult.Result = configuration;
                    }
                }

                processDataResult(dataResult, handler);
            });

        }

        public void SavePortableViewTemplateConfiguration(PortableViewTemplateConfiguration configuration, ExecuteResultHandler resultHandler)
        {
            // Serializes the template configuration with its items through
            // PortableViewTemplateConfigurationLoader and sends it encoded.
            Command command = new Command("PortableView.SaveTemplateConfiguration");

            PortableViewTemplateConfigurationLoader loader = new PortableViewTemplateConfigurationLoader();
            XElement cardTemplateXml = loader.CreateXml(configuration);
            command.AddParameter("PortableViewTemplateConfiguration", alnevan.galnelio.utility.StringHelper.XmlEncode(cardTemplateXml.ToString()));

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, resultHandler);
            });
        }

        public void RemovePortableViewTemplateConfiguration(PortableViewTemplateConfiguration configuration, ExecuteResultHandler resultHandler)
        {
            // Sends the full encoded template configuration under the remove command, the same way
            // as the save method.
            Command command = new Command("PortableView.RemoveTemplateConfiguration");
            PortableViewTemplateConfigurationLoader loader = new PortableViewTemplateConfigurationLoader();
            XElement cardTemplateXml = loader.CreateXml(configuration);
            command.AddParameter("PortableViewTemplateConfiguration", alnevan.galnelio.utility.StringHelper.XmlEncode(cardTemplateXml.ToString()));

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate (ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, resultHandler);
            });
        }
    }

}
