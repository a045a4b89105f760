/*
 * Maps an AppOperation to and from XML, adding its own fields on top of what the
 * AppResourceLoaderBase read and write steps handle. Both directions call the base first, so the
 * shared resource fields are handled before the operation fields.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
 public   class AppOperationLoader : AppResourceLoaderBase<AppOperation>
    {
        /// <summary>
        /// The plural "Operations" is the same element name that AppRoleLoader looks up before it
        /// hands that element to this loader.
        /// </summary>
        public AppOperationLoader() : base("Operation", "Operations")
        {

        }

        protected override void createFromXml(XElement operationXml, AppOperation operation)
        {
            base.createFromXml(operationXml, operation);

            operation.AppName = operationXml.GetString("AppName");
            operation.Command = operationXml.GetEnum("Command", AppOperationCommand.Unknown);
            operation.Description = operationXml.GetString("Description");
            operation.Label = operationXml.GetString("Label");
            operation.Ref = operationXml.GetString("Ref");
        }

        protected override void createXml(AppOperation operation, XElement operationXml)
        {
            base.createXml(operation, operationXml);

            operationXml.SetValue("AppName", operation.AppName);

            // Unknown is also the read fallback, so leaving it out when writing means the value
            // comes back unchanged after a round trip.
            if (operation.Command != AppOperationCommand.Unknown)
            {
                operationXml.SetValue("Command", operation.Command.ToString());
            }

            operationXml.SetValue("Description", operation.Description);
            operationXml.SetValue("Label", operation.Label);
            operationXml.SetValue("Ref", operation.Ref);
        }
    }
}
