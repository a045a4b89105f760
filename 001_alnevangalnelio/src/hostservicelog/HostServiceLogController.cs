/*
 * Sends host service observations to the platform as one command. Update serializes the
 * observation collection's property tree to xml and escapes the xml text with XmlEncode. It adds
 * that text as the Observations parameter of a HostServiceLog Update command, then runs the
 * command through a CommandController built from this controller's settings and state.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
    /// <summary>
    /// Provide control operations for the Platform Api HostServiceLog.
    /// </summary>
    public class HostServiceLogController : alnevan.galnelio.controller.ControllerBase
    {
        /// <summary>
        /// Constructs the controller object. 
        /// </summary>
        public HostServiceLogController(alnevan.galnelio.controller.ControllerSettings controllerSettings, alnevan.galnelio.controller.ControllerState state) : 
                base(controllerSettings,state)
        {
        }

        /// <summary>
        /// Sends the observations to the HostServiceLog.
        /// </summary>
        public void Update(HostServiceObservationCollection observations)
        {
            alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.HostServiceLog, HostServiceLogCommand.Update);
            System.Xml.Linq.XElement observationsXml = observations.Properties.CreateXml();
            command.AddParameter("Observations", alnevan.galnelio.utility.StringHelper.XmlEncode(observationsXml.ToString()));
            alnevan.galnelio.command.CommandController cc = new alnevan.galnelio.command.CommandController(Settings, State);
            // The result callback is empty, so nothing from the command's result is read here.
            cc.ExecuteCommand(command, result => {
            });
        }
    }
}
