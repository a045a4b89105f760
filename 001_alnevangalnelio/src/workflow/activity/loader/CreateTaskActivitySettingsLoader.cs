/*
 * Reads and writes CreateTaskActivitySettings under the element "CreateTaskSettings". Scalar
 * fields come from string, bool and enum helpers, with BooleanType fields falling back to Default.
 * The step is stored only as its name. Child lists are delegated to their own loaders:
 * TaskNotificationLoader for Notifications, WorkflowAutoActionLoader for AutoActions,
 * ConditionalLoader for When, LegacyHubCommandLoader for Commands and ScriptSettingsLoader for
 * PlatformScript. Each list is read only when its element exists.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.task.notification.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.loader;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CreateTaskActivitySettingsLoader : LoaderBase<CreateTaskActivitySettings>
    {
        /// <summary>
        /// Static, so one value is shared by all instances, and every constructor call replaces it.
        /// Both overrides below use it, so they rely on a constructor having run first.
        /// </summary>
        private static ScriptSettingsLoader _scriptSettingsLoader;

        /**********************
         * Constructor
         **********************/
        public CreateTaskActivitySettingsLoader()
            : base("CreateTaskSettings", "CreateTaskSettings")
        {
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        /**********************
         * LoaderBase Overrides
         **********************/

        protected override void createFromXml(XElement createTaskActivitySettingsXml, CreateTaskActivitySettings createTaskActivitySettings)
        {
            createTaskActivitySettings.Name = createTaskActivitySettingsXml.GetString("Name");
            // Read as a plain bool; createXml writes it with false as the default value.
            createTaskActivitySettings.NotifyParticipants = createTaskActivitySettingsXml.GetBool("NotifyParticipants");
            createTaskActivitySettings.OwnerRole = createTaskActivitySettingsXml.GetString("OwnerRole");
            createTaskActivitySettings.OwnerGroup = createTaskActivitySettingsXml.GetString("OwnerGroup");
            // A missing or empty ParticipantMode falls back to WorkflowParticipantMode.Default.
            // createXml always writes it with ToString.
            createTaskActivitySettings.ParticipantMode = EnumHelper<WorkflowParticipantMode>.Parse(createTaskActivitySettingsXml.GetString("ParticipantMode"), WorkflowParticipantMode.Default);
            createTaskActivitySettings.Subject = createTaskActivitySettingsXml.GetString("Subject");
            createTaskActivitySettings.WorkflowForm = createTaskActivitySettingsXml.GetString("WorkflowForm");
            createTaskActivitySettings.WorkflowFormData = createTaskActivitySettingsXml.GetString("WorkflowFormData");
            createTaskActivitySettings.EntityTransformName = createTaskActivitySettingsXml.GetString("EntityTransformName");
            createTaskActivitySettings.OnCloseWorkflowForm = createTaskActivitySettingsXml.GetString("OnCloseWorkflowForm");
            // AddNavigateLinkToNotification and UniqueParticipants are always written with
            // ToString, while UpdateIfExists and ReassignDisabled are written with
            // BooleanType.Default passed as the default value.
            createTaskActivitySettings.AddNavigateLinkToNotification = EnumHelper<BooleanType>.Parse(createTaskActivitySettingsXml.GetString("AddNavigateLinkToNotification"), BooleanType.Default);
            createTaskActivitySettings.UpdateIfExists = createTaskActivitySettingsXml.GetEnum("UpdateIfExists", BooleanType.Default);
            createTaskActivitySettings.UniqueParticipants = createTaskActivitySettingsXml.GetEnum("UniqueParticipants", BooleanType.Default);
            createTaskActivitySettings.ReassignDisabled = createTaskActivitySettingsXml.GetEnum("ReassignDisabled", BooleanType.Default);

            // Only the step name is kept in this XML, so Step is a bare WorkflowStepDef holding
            // just a Name. Step is never null after reading, even when StepName is absent.
            createTaskActivitySettings.Step = new WorkflowStepDef() { Name = createTaskActivitySettingsXml.GetString("StepName") };

            // Individual notifications are child elements named "Notification" inside the
            // "Notifications" element.
            XElement notifications = createTaskActivitySettingsXml.Element("Notifications");
            if (notifications != null)
            {
                TaskNotificationLoader loader = new TaskNotificationLoader();
                createTaskActivitySettings.Notifications = loader.CreateListFromXml(notifications, "Notification").ToList();
            }

            // When AutoActions, When or Commands is absent, that property is not assigned and
            // keeps its initial value.
            XElement autoActions = createTaskActivitySettingsXml.Element("AutoActions");
            if (autoActions != null)
            {
                WorkflowAutoActionLoader loader = new WorkflowAutoActionLoader();
                createTaskActivitySettings.AutoActions = loader.CreateListFromXml(autoActions).ToList();
            }

            ConditionalLoader conditionLoader = new ConditionalLoader();
            XElement whens = createTaskActivitySettingsXml.Element("When");
            if (whens != null)
            {
                createTaskActivitySettings.Conditions = conditionLoader.CreateListFromXml(whens);
            }

            // Commands are read with the legacy hub command loader, and that loader writes them
            // back in createXml.
            XElement commands = createTaskActivitySettingsXml.Element("Commands");
            if (commands != null)
            {
                createTaskActivitySettings.Commands = new LegacyHubCommandLoader().CreateListFromXml(commands).ToList();
            }

            // The script is read from a child named "PlatformScript"; createXml writes it back
            // under the same name.
            createTaskActivitySettings.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(createTaskActivitySettingsXml, "PlatformScript");
        }

        protected override void createXml(CreateTaskActivitySettings createTaskActivitySettings, XElement createTaskActivitySettingsXml)
        {
            createTaskActivitySettingsXml.SetValue("Name", createTaskActivitySettings.Name);
            createTaskActivitySettingsXml.SetValue("NotifyParticipants", createTaskActivitySettings.NotifyParticipants, false);
            createTaskActivitySettingsXml.SetValue("OwnerRole", createTaskActivitySettings.OwnerRole);
            createTaskActivitySettingsXml.SetValue("OwnerGroup", createTaskActivitySettings.OwnerGroup);

            createTaskActivitySettingsXml.SetValue("ParticipantMode", createTaskActivitySettings.ParticipantMode.ToString());
            createTaskActivitySettingsXml.SetValue("Subject", createTaskActivitySettings.Subject);
            createTaskActivitySettingsXml.SetValue("WorkflowForm", createTaskActivitySettings.WorkflowForm);
            createTaskActivitySettingsXml.SetValue("WorkflowFormData", createTaskActivitySettings.WorkflowFormData);
            createTaskActivitySettingsXml.SetValue("EntityTransformName", createTaskActivitySettings.EntityTransformName);
            createTaskActivitySettingsXml.SetValue("OnCloseWorkflowForm", createTaskActivitySettings.OnCloseWorkflowForm);
            createTaskActivitySettingsXml.SetValue("AddNavigateLinkToNotification", createTaskActivitySettings.AddNavigateLinkToNotification.ToString());
            createTaskActivitySettingsXml.SetValue("UniqueParticipants", createTaskActivitySettings.UniqueParticipants.ToString());
            createTaskActivitySettingsXml.SetValue("UpdateIfExists", createTaskActivitySettings.UpdateIfExists, BooleanType.Default);
            createTaskActivitySettingsXml.SetValue("ReassignDisabled", createTaskActivitySettings.ReassignDisabled, BooleanType.Default);

            // Written before StepName and the child lists.
            _scriptSettingsLoader.CreateInParentXml(createTaskActivitySettingsXml, "PlatformScript", createTaskActivitySettings.PlatformScript);

            // A null Step writes no StepName. Read back, this gives a Step whose Name comes from
            // the absent StepName.
            if (createTaskActivitySettings.Step != null)
            {
                createTaskActivitySettingsXml.SetValue("StepName", createTaskActivitySettings.Step.Name);
            }

            // Notifications, AutoActions and Conditions are written only when the list has
            // entries, so a null or empty list adds no element.
            if (createTaskActivitySettings.Notifications != null && createTaskActivitySettings.Notifications.Any())
            {
                TaskNotificationLoader loader = new TaskNotificationLoader();
                createTaskActivitySettingsXml.Add(loader.CreateListXml(createTaskActivitySettings.Notifications));
            }

            if (createTaskActivitySettings.AutoActions != null && createTaskActivitySettings.AutoActions.Any())
            {
                WorkflowAutoActionLoader loader = new WorkflowAutoActionLoader();
                createTaskActivitySettingsXml.Add(loader.CreateListXml(createTaskActivitySettings.AutoActions));
            }

            if (createTaskActivitySettings.Conditions != null && createTaskActivitySettings.Conditions.Any())
            {
                ConditionalLoader conditionLoader = new ConditionalLoader();
                XElement conditionsXml = conditionLoader.CreateXmlFromList(createTaskActivitySettings.Conditions, "When");
                createTaskActivitySettingsXml.Add(conditionsXml);
            }

            // Unlike the lists above, Commands is written whenever it is non-null, even when it is
            // empty.
            if (createTaskActivitySettings.Commands != null)
            {
                createTaskActivitySettingsXml.Add(new LegacyHubCommandLoader().CreateListXml(createTaskActivitySettings.Commands));
            }
        }
    }
}
