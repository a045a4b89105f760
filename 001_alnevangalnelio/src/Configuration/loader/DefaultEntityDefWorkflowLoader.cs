/*
 * Converts a DefaultEntityDefWorkflow to and from XML. Its three string settings are the entity
 * definition name, the workflow definition name and the action to execute. Each setting is read
 * and written under the same element name, so the two methods mirror each other exactly.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class DefaultEntityDefWorkflowLoader
    {
        public DefaultEntityDefWorkflow CreateFromXml(XElement defaultEntityDefWorkflowXml)
        {
            var defaultEntityDefWorkflow = new DefaultEntityDefWorkflow()
            {
                EntityDefName = defaultEntityDefWorkflowXml.GetString("EntityDefName"),
                WorkflowDefName = defaultEntityDefWorkflowXml.GetString("WorkflowDefName"),
                WorkflowActionToExecute = defaultEntityDefWorkflowXml.GetString("WorkflowActionToExecute"),
            };

            return defaultEntityDefWorkflow;
        }

        public XElement CreateXml(DefaultEntityDefWorkflow defaultEntityDefWorkflow)
        {
            // The root is named DefaultEntityDefWorkflow. CreateFromXml does not check the root
            // name, so it accepts any element that has the three children.
            XElement defaultEntityDefWorkflowXml = new XElement("DefaultEntityDefWorkflow");
            defaultEntityDefWorkflowXml.SetValue("EntityDefName", defaultEntityDefWorkflow.EntityDefName);
            defaultEntityDefWorkflowXml.SetValue("WorkflowDefName", defaultEntityDefWorkflow.WorkflowDefName);
            defaultEntityDefWorkflowXml.SetValue("WorkflowActionToExecute", defaultEntityDefWorkflow.WorkflowActionToExecute);

            return defaultEntityDefWorkflowXml;
        }
    }
}
