/*
 * Moves default sort configurations to and from the platform as commands of the DefaultSort
 * feature, keyed by app name and partition id. Saving turns the configuration's properties into
 * XML text and sends it as a command parameter. Loading reads the DefaultSortConfiguration element
 * from the result XML and wraps it in a new configuration. Each call builds its own
 * CommandController from this controller's settings and state and reports to the caller's handler
 * once the command finishes.
 */
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.sorting {
  public class DefaultSortController : ControllerBase {
    public class Names {
      public const string DefaultSortConfiguration = "DefaultSortConfiguration";
    }

    public DefaultSortController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

    public void SaveSortConfiguration(string appName, long partitionId, DefaultSortConfiguration sortConfiguration, ResultHandler handler) {
      Command command = new Command(PlatformFeature.DefaultSort, DefaultSortCommand.SaveConfiguration);

      command.AddParameter("AppName", appName);      
      command.AddParameter("PartitionId", partitionId);

      XElement xml = sortConfiguration.Properties.CreateXml();

      // The configuration travels as a serialised XML string under the same element name that
      // GetDefaultSortConfiguration later reads back.
      command.AddParameter(Names.DefaultSortConfiguration, xml.ToString());

      var controller = new CommandController(Settings, State);

      controller.ExecuteCommand(command, delegate(ExecuteResult execute) {
        processResult(execute, handler);
      });
    }

    public void GetDefaultSortConfiguration(string appName, long partitionId, DataResultHandler<DefaultSortConfiguration> handler) {
      Command command = new Command(PlatformFeature.DefaultSort, DefaultSortCommand.GetConfiguration);

      command.AddParameter("AppName", appName);
      command.AddParameter("PartitionId", partitionId);

      var controller = new CommandController(Settings, State); 

      controller.ExecuteCommand(command, delegate(ExecuteResult execute) {
        // The result is built from the execute outcome first, so a failed command still reaches
        // the handler, with Result left unset.
        var result = new DataResult<DefaultSortConfiguration>(execute);

        if (execute.CompletedWithoutErrors) {
          XElement configuration = execute.ResultXml.Element(Names.DefaultSortConfiguration);
          
          var properties = new PropertyCollection(configuration);
          
          result.Result = new DefaultSortConfiguration(properties);
        }

        processDataResult(result, handler);
      });
    }
  }
}
