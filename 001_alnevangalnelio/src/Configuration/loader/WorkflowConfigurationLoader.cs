/*
 * Converts a WorkflowConfiguration to and from an XML element without using LoaderBase, so this
 * class creates its own WorkflowConfiguration root element. Scalar settings are written and read
 * as named values, and the key is nested through EntityKeyLoader. The default workflows for each
 * entity definition are wrapped in a DefaultEntityDefWorkflows element, and
 * DefaultEntityDefWorkflowLoader reads and writes each child entry in turn.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
  {
    public class WorkflowConfigurationLoader
      {
        public WorkflowConfiguration CreateFromXml(XElement workflowConfigXml)
          {
          var workflowConfig = new WorkflowConfiguration();
		      XElement keyElement = workflowConfigXml.Element("Key");
          if(keyElement != null)
            {
            var keyLoader = new EntityKeyLoader();
			      workflowConfig.Key = keyLoader.CreateFromXml(keyElement);
        		}
			    // This check covers both a missing Key element and a key loader that returns null,
			    // so Key is never null after loading.
			    if(workflowConfig.Key == null)
				    {
					  workflowConfig.Key = new EntityKey();
				    }
          workflowConfig.AppName = workflowConfigXml.GetString("AppName");
          workflowConfig.ListName = workflowConfigXml.GetString("ListName");
          workflowConfig.IsEnabled = workflowConfigXml.GetBool("IsEnabled");
          workflowConfig.DefaultWorkflow = workflowConfigXml.GetString("DefaultWorkflow");
          workflowConfig.ChildPartitionDataExists = workflowConfigXml.GetBool("ChildPartitionDataExists");
          workflowConfig.CurrentPartitionDataExists = workflowConfigXml.GetBool("CurrentPartitionDataExists");
          // Unlike the other flags, IgnorePartition is read with an explicit default of false.
          workflowConfig.IgnorePartition = workflowConfigXml.GetBool("IgnorePartition", false);

          // When the DefaultEntityDefWorkflows element is absent, the collection is left as the
          // new configuration built it. Otherwise entries are read in document order and appended.
          var xmlList = workflowConfigXml.Element("DefaultEntityDefWorkflows");
          if(xmlList != null)
            {
			      var defaultEntityDefWorkflowLoader = new DefaultEntityDefWorkflowLoader();
			      foreach(var workflowXml in xmlList.Elements("DefaultEntityDefWorkflow"))
				      {
				      var defaultEntityDefWorkflow = defaultEntityDefWorkflowLoader.CreateFromXml(workflowXml);
				      workflowConfig.DefaultEntityDefWorkflows.Add(defaultEntityDefWorkflow);
				      }
			      }

          return workflowConfig;
          }

        public XElement CreateXml(WorkflowConfiguration workflowConfig)
          {
          // The root element name is fixed here, and CreateFromXml does not check the name of the
          // element it is given.
          var workflowConfigXml = new XElement("WorkflowConfiguration");
          workflowConfigXml.SetValue("AppName", workflowConfig.AppName);
          workflowConfigXml.SetValue("ListName", workflowConfig.ListName);
          workflowConfigXml.SetValue("IsEnabled", workflowConfig.IsEnabled);
          workflowConfigXml.SetValue("DefaultWorkflow", workflowConfig.DefaultWorkflow);
          workflowConfigXml.SetValue("PartitionDataExists", workflowConfig.PartitionDataExists);
          workflowConfigXml.SetValue("ChildPartitionDataExists", workflowConfig.ChildPartitionDataExists);
          workflowConfigXml.SetValue("CurrentPartitionDataExists", workflowConfig.CurrentPartitionDataExists);
          workflowConfigXml.SetValue("IgnorePartition", workflowConfig.IgnorePartition);

          var keyLoader = new EntityKeyLoader();
          var keyXml = keyLoader.CreateXml(workflowConfig.Key);
          workflowConfigXml.Add(keyXml);
          // The wrapper element is written only for a non-null, non-empty list, so an empty list
          // and a missing one produce the same XML and read back the same way.
          if(workflowConfig.DefaultEntityDefWorkflows != null && workflowConfig.DefaultEntityDefWorkflows.Count > 0)
            {
            var xmlList = new XElement("DefaultEntityDefWorkflows");
			      var defaultEntityDefWorkflowLoader = new DefaultEntityDefWorkflowLoader();
            foreach(var defaultEntityDefWorkflow in workflowConfig.DefaultEntityDefWorkflows)
              {
				      var workflowXml = defaultEntityDefWorkflowLoader.CreateXml(defaultEntityDefWorkflow);
              xmlList.Add(workflowXml);
              }
            workflowConfigXml.Add(xmlList);
            }

          return workflowConfigXml;
          }
        }
      }
