/*
 * Holds the workflow settings for an app and list. These are the enabled flag, a default workflow
 * name, per-entity-definition default workflows, and flags for whether data exists in the current
 * or child partitions. Every constructor starts with a non-null DefaultEntityDefWorkflows list.
 * The copy constructor fills it with a copy of each source entry, so edits to the copy leave the
 * source untouched. PartitionDataExists is derived from the two data flags and has no storage of
 * its own.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class WorkflowConfiguration
    {
        public const String NO_WORKFLOW_SELECTED = "";

        #region Private Members

        private EntityKey _key;
        private String _appName;
        private String _listName;
        private Boolean _isEnabled;
        private String _defaultWorkflow;
        private List<DefaultEntityDefWorkflow> _defaultEntityDefWorkflows;
        private Boolean _childPartitionDataExists;
        private Boolean _currentPartitionDataExists;
        private Boolean _ignorePartition;

        #endregion
        #region Public Properties

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public Boolean IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public String DefaultWorkflow
        {
            get { return _defaultWorkflow; }
            set { _defaultWorkflow = value; }
        }

        public List<DefaultEntityDefWorkflow> DefaultEntityDefWorkflows
        {
            get { return _defaultEntityDefWorkflows; }
            set { _defaultEntityDefWorkflows = value; }
        }

        public Boolean ChildPartitionDataExists
        {
            get { return _childPartitionDataExists; }
            set { _childPartitionDataExists = value; }
        }

        public Boolean CurrentPartitionDataExists
        {
            get { return _currentPartitionDataExists; }
            set { _currentPartitionDataExists = value; }
        }

        public Boolean PartitionDataExists
        {
            // This is true when data exists in either the child partitions or the current
            // partition.
            get { return ChildPartitionDataExists || CurrentPartitionDataExists; }
        }

        public Boolean IgnorePartition
        {
            get { return _ignorePartition; }
            set { _ignorePartition = value; }
        }

        #endregion

        #region Constructor and Destructor
        public WorkflowConfiguration()
        {
            Key = new EntityKey();
            DefaultEntityDefWorkflows = new List<DefaultEntityDefWorkflow>();
        }

        public WorkflowConfiguration(EntityKey key)
        {
            // The key is stored as given rather than copied, and it may be null.
            Key = key;
            DefaultEntityDefWorkflows = new List<DefaultEntityDefWorkflow>();
        }

        public WorkflowConfiguration(WorkflowConfiguration workflowConfiguration, Boolean copyKeys)
        {
            AppName = workflowConfiguration.AppName;
            ListName = workflowConfiguration.ListName;
            IsEnabled = workflowConfiguration.IsEnabled;
            DefaultWorkflow = workflowConfiguration.DefaultWorkflow;
            // The key is copied only when copyKeys is set and the source has a key. Otherwise a
            // new EntityKey is created.
            Key = (copyKeys && workflowConfiguration.Key != null) ? new EntityKey(workflowConfiguration.Key) : new EntityKey();
            DefaultEntityDefWorkflows = new List<DefaultEntityDefWorkflow>();
            // The source list is iterated without a null check, so it must not be null.
            foreach (DefaultEntityDefWorkflow tmpDefaultEntityDefWorkflow in workflowConfiguration.DefaultEntityDefWorkflows)
            {
                DefaultEntityDefWorkflows.Add(new DefaultEntityDefWorkflow(tmpDefaultEntityDefWorkflow));
            }
            // The partition flags are copied as they are, so PartitionDataExists on the copy
            // matches the source.
            ChildPartitionDataExists = workflowConfiguration.ChildPartitionDataExists;
            CurrentPartitionDataExists = workflowConfiguration.CurrentPartitionDataExists;
            IgnorePartition = workflowConfiguration.IgnorePartition;
        }
        #endregion 
    }
}
