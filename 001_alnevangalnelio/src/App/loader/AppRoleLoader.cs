/*
 * Reads and writes an app role as XML on top of the shared AppResourceLoaderBase fields: scalar
 * settings, then entity actions, entity action lists, entity views, operations, role dependencies
 * and entity configurations. Each nested list goes through its own loader except role
 * dependencies, which are mapped inline. Reading and writing follow the same sequence, and the
 * base class runs first in both.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppRoleLoader : AppResourceLoaderBase<AppRole>
    {
        public AppRoleLoader() : base("Role", "Roles")
        {
        }

        protected override void createFromXml(XElement roleXml, AppRole role)
        {
            base.createFromXml(roleXml, role);

            // Command falls back to Unknown, and createXml leaves Command out when it is Unknown,
            // so that value round-trips.
            role.Command = roleXml.GetEnum("Command", AppRoleCommand.Unknown);
            role.Description = roleXml.GetString("Description");
            role.EntityAttribute = roleXml.GetString("EntityAttribute");
            role.Label = roleXml.GetString("Label");
            role.Ref = roleXml.GetString("Ref");
            // Type falls back to Application, but createXml leaves Type out only when it is
            // Unknown, so a role of type Unknown reads back as Application.
            role.Type = roleXml.GetEnum("Type", AppRoleType.Application);

            var entityActionsXml = roleXml.Element("EntityActions");
            if (entityActionsXml != null)
            {
                // EntityActions, EntityActionLists, EntityViews and Operations are replaced by new
                // lists built with ToList. RoleDependencies and EntityConfigurations below are
                // instead appended to the role's existing collections.
                role.EntityActions = new EntityActionLoader().CreateListFromXml(entityActionsXml).ToList();
            }

            var entityActionListsXml = roleXml.Element("EntityActionLists");
            if (entityActionListsXml != null)
            {
                role.EntityActionLists = new EntityActionListLoader().CreateListFromXml(entityActionListsXml).ToList();
            }

            var entityViewsXml = roleXml.Element("EntityViews");
            if (entityViewsXml != null)
            {
                role.EntityViews = new EntityViewLoader().CreateListFromXml(entityViewsXml).ToList();
            }

            var operationsXml = roleXml.Element("Operations");
            if (operationsXml != null)
            {
                role.Operations = new AppOperationLoader().CreateListFromXml(operationsXml).ToList();
            }

            var roleDependenciesXml = roleXml.Element("RoleDependencies");
            if (roleDependenciesXml != null)
            {
                foreach (var roleDependencyXml in roleDependenciesXml.Elements("RoleDependency"))
                {
                    // Each RoleDependency ties a Ref to an app label and a role label, and
                    // duplicates are added as they appear.
                    role.RoleDependencies.Add(new AppRoleDependency
                    {
                        AppLabel = roleDependencyXml.GetString("AppLabel"),
                        Ref = roleDependencyXml.GetString("Ref"),
                        RoleLabel = roleDependencyXml.GetString("RoleLabel")
                    });
                }
            }

            var entityConfigurationsXml = roleXml.Element("EntityConfigurations");
            if (entityConfigurationsXml != null)
            {
                // One EntityConfigurationLoader is reused for every EntityConfiguration child,
                // which are read one by one rather than through a list call.
                var configurationLoader = new EntityConfigurationLoader();
                foreach (var entityConfigXml in entityConfigurationsXml.Elements("EntityConfiguration"))
                {
                    role.EntityConfigurations.Add(configurationLoader.CreateFromXml(entityConfigXml));
                }
            }
        }

        protected override void createXml(AppRole role, XElement roleXml)
        {
            base.createXml(role, roleXml);

            if (role.Command != AppRoleCommand.Unknown)
            {
                roleXml.SetValue("Command", role.Command.ToString());
            }
            roleXml.SetValue("Description", role.Description);
            roleXml.SetValue("EntityAttribute", role.EntityAttribute);
            roleXml.SetValue("Label", role.Label);
            roleXml.SetValue("Ref", role.Ref);

            if (role.Type != AppRoleType.Unknown)
            {
                roleXml.SetValue("Type", role.Type.ToString());
            }


            // EntityActions, EntityActionLists and EntityViews are written whenever they are
            // non-null, even when empty, which produces an empty list element. Operations,
            // dependencies and configurations need at least one item to be written.
            if (role.EntityActions != null)
            {
                roleXml.Add(new EntityActionLoader().CreateListXml(role.EntityActions));
            }

            if (role.EntityActionLists != null)
            {
                roleXml.Add(new EntityActionListLoader().CreateListXml(role.EntityActionLists));
            }

            if (role.EntityViews != null)
            {
                roleXml.Add(new EntityViewLoader().CreateListXml(role.EntityViews));
            }

            if (role.Operations != null && role.Operations.Count > 0)
            {
                roleXml.Add(new AppOperationLoader().CreateListXml(role.Operations));
            }

            if (role.RoleDependencies != null && role.RoleDependencies.Count > 0)
            {
                var roleDependenciesXml = new XElement("RoleDependencies");

                foreach (var roleDependency in role.RoleDependencies)
                {
                    var roleDependencyXml = new XElement("RoleDependency");
                    // Dependency fields are written as XML attributes on the RoleDependency
                    // element, not as child elements.
                    roleDependencyXml.SetAttributeValue("AppLabel", roleDependency.AppLabel);
                    roleDependencyXml.SetAttributeValue("Ref", roleDependency.Ref);
                    roleDependencyXml.SetAttributeValue("RoleLabel", roleDependency.RoleLabel);
                    roleDependenciesXml.Add(roleDependencyXml);
                }

                roleXml.Add(roleDependenciesXml);
            }


            if (role.EntityConfigurations != null && role.EntityConfigurations.Count > 0)
            {
                // Each configuration is written one at a time and wrapped here in an
                // EntityConfigurations element, which matches the element the reader scans.
                var entityConfigurationsXml = new XElement("EntityConfigurations");
                var configurationLoader = new EntityConfigurationLoader();

                foreach (var entityConfig in role.EntityConfigurations)
                {
                    XElement entityConfigXml = configurationLoader.CreateXml(entityConfig);
                    entityConfigurationsXml.Add(entityConfigXml);
                }

                roleXml.Add(entityConfigurationsXml);
            }
        }
    }
}
