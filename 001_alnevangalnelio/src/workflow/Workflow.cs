using alnevan.galnelio.entity;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow
{
    public class Workflow
    {
        #region Private Fields

        private string _name;
        private EntityKey _key;
        private string _domainKey;
        private string _workflowDefName;
        private List<WorkflowStep> _steps;
        /// <summary>
        /// Entities taking part in this workflow; the constructors never leave this list or Steps
        /// null.
        /// </summary>
        private List<Entity> _entities;

        /// <summary>
        /// Contains inputs, output and counters for a workflow. This is Xml Data and will be opaque to 
        /// the clients because it will not be deserialized.
        /// </summary>
        private XElement _userStateXml;

        /// <summary>
        /// Id pointing to file that contains the user state Xml.
        /// </summary>
        private Guid _userStateGuid;

        #endregion

        /// <summary>
        /// Human assigned Name of the Workflow
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Workflow Id (also called the Primary Key). Undefined for new objects.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Workflows in Syndicated Domains are identified by the combination 
        /// of endpoint URL and a key internal to the remote system.
        /// </summary>
        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        /// <summary>
        /// Gets or Sets the Name of the backing Workflow Definition
        /// </summary>
        public string WorkflowDefName
        {
            get { return _workflowDefName; }
            set { _workflowDefName = value; }
        }

        /// <summary>
        /// List of Steps in a Workflow, possibly from an XML retrieved from a WorkflowDef.
        /// </summary>
        public List<WorkflowStep> Steps
        {
            get { return _steps; }
            set { _steps = value; }
        }

        /// <summary>
        /// List of Entities Involved in a Workflow
        /// </summary>
        public List<Entity> Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        /// <summary>
        /// Xml Representation of a Workflow Instance.
        /// </summary>
        public XElement UserStateXml
        {
            get { return _userStateXml; }
            set { _userStateXml = value; }
        }

        /// <summary>
        /// GUID of file that stores the UserStateXml.
        /// </summary>
        public Guid UserStateGuid
        {
            get { return _userStateGuid; }
            set { _userStateGuid = value; }
        }


        public Workflow()
        {
            Key = new EntityKey();
            Steps = new List<WorkflowStep>();
            Entities = new List<Entity>();
        }

        /// <summary>
        /// copyKeys false gives fresh keys to the workflow, its steps and its entities, making an
        /// independent new instance.
        /// </summary>
        public Workflow(Workflow workflow, bool copyKeys)
        {
            Name = workflow.Name;
            DomainKey = workflow.DomainKey;
            UserStateGuid = workflow.UserStateGuid;

            if (copyKeys && workflow.Key != null)
            {
                Key = new EntityKey(workflow.Key);
            }
            else
            {
                Key = new EntityKey();
            }

            WorkflowDefName = workflow.WorkflowDefName;

            Steps = new List<WorkflowStep>();
            if (workflow.Steps != null)
            {
                foreach (WorkflowStep steps in workflow.Steps)
                {
                    Steps.Add(new WorkflowStep(steps, copyKeys));
                }
            }

            Entities = new List<Entity>();
            if (workflow.Entities != null)
            {
                foreach (Entity entity in workflow.Entities)
                {
                    Entities.Add(new Entity(entity, copyKeys));
                }
            }

            if (workflow.UserStateXml != null)
            {
                // The same XElement is shared, not cloned, so edits to it show in both workflows.
                this.UserStateXml = workflow.UserStateXml;
            }
        }

        /// <summary>
        /// Attribute names that the workflow loaders read and write for a workflow.
        /// </summary>
        public static class Xml
        {
            public const string Key = "Key";
            public const string Name = "Name";
        }
    }
}
