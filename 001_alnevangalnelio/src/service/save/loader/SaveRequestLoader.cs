/*
 * Converts SaveRequest objects to and from XML, using the element names in SaveRequestXml. Reading
 * takes the scalar fields, parameter collections, entity set, workflow context, settings and
 * criteria. The workflow context is first taken from the entities and then merged with any
 * explicit WorkflowContext element. Writing emits the same parts, skips null or empty optional
 * ones, and always writes the entity set. Four helper loaders are static and shared, while the
 * entity set and criteria loaders are built on each call with the session.
 */
using System;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.service.save.loader
{
    public class SaveRequestLoader : LoaderBase<SaveRequest>
    {
        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;
        private static ParameterCollectionLoader _parameterCollectionLoader;
        private static SaveSettingsLoader _saveSettingsLoader;
        private static WorkflowContextLoader _workflowContextLoader;

        static SaveRequestLoader()
        {
            _parameterCollectionLoader = new ParameterCollectionLoader();
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
            _saveSettingsLoader = new SaveSettingsLoader();
            _workflowContextLoader = new WorkflowContextLoader();
        }

        public SaveRequestLoader(SessionInstance session)
            : base(SaveRequestXml.Save, SaveRequestXml.Saves, session)
        {
        }

        protected override void createFromXml(XElement createXml, SaveRequest saveRequest)
        {
            saveRequest.Id = createXml.GetString(SaveRequestXml.Id);
            saveRequest.DataSource = createXml.GetString(SaveRequestXml.DataSource);
            saveRequest.WorkflowDefName = createXml.GetString(SaveRequestXml.WorkflowDefName);

            var parametersXml = createXml.Element(SaveRequestXml.Parameters);
            if (parametersXml != null)
            {
                // Parameters is read here with the context parameter loader, while createXml
                // writes it with the parameter collection loader.
                saveRequest.Parameters = _contextParameterCollectionLoader.CreateFromXml(parametersXml);
            }

            var contextParamtersXml = createXml.Element(SaveRequestXml.ContextParameters);
            if (contextParamtersXml != null)
            {
                saveRequest.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParamtersXml);
            }

            var entitySetLoader = new EntitySetLoader(Session);
            // The EntitySet element is loaded with no check that it is present, and its Entities
            // are read straight after, so a save request is expected to carry one.
            saveRequest.EntitySet = entitySetLoader.CreateFromXml(createXml.Element(EntitySetXml.EntitySet));

            // Records whether the context came from an entity, so the explicit element below
            // cannot replace that entity's workflow instance.
            bool haveWorkflowContext = false;
            // Only the first entity with any workflow contexts counts, and only its first context.
            // For example, with entities A (none), B (two) and C (one), B's first context is used
            // and C is never looked at.
            foreach (var entity in saveRequest.EntitySet.Entities)
            {
                if (entity.WorkflowContexts.Any())
                {
                    saveRequest.WorkflowContext = entity.WorkflowContexts.First();
                    saveRequest.WorkflowContext.Action = null;  // action should not pulling from the first entity and should come from the Save element if specified.
                    haveWorkflowContext = true;
                    break;
                }
            }
            
            var settingsXml = createXml.Element(SaveRequestXml.Settings);
            if (settingsXml != null)
            {
                saveRequest.Settings = _saveSettingsLoader.CreateFromXml(settingsXml);
            }

            // If no context is set yet, the element's context is taken whole. Otherwise its
            // non-null Action and Participant replace the current ones, and its WorkflowInstance
            // does so only when the context did not come from an entity. Because the entity's
            // Action was cleared above, any Action then comes from this element alone.
            var workflowContextXml = createXml.Element(SaveRequestXml.WorkflowContext);
            if (workflowContextXml != null)
            {
                var wfc = _workflowContextLoader.CreateFromXml(workflowContextXml);
                if (saveRequest.WorkflowContext == null)
                {
                    saveRequest.WorkflowContext = wfc;
                }
                else
                {
                    if (wfc.Action != null)
                    {
                        saveRequest.WorkflowContext.Action = wfc.Action;
                    }
                    if (wfc.WorkflowInstance != null && !haveWorkflowContext)
                    {
                        saveRequest.WorkflowContext.WorkflowInstance = wfc.WorkflowInstance;
                    }
                    if (wfc.Participant != null)
                    {
                        saveRequest.WorkflowContext.Participant = wfc.Participant;
                    }
                }
            }


            var criteriaXml = createXml.Element(SaveRequestXml.DataSourceCriteria);
            if (criteriaXml != null)
            {
                var criteriaLoader = new DataSourceCriteriaLoader(this.Session);
                saveRequest.DataSourceCriteria = criteriaLoader.CreateFromXml(criteriaXml);
            }

        }

        protected override void createXml(SaveRequest saveRequest, XElement saveXml)
        {
            saveXml.SetValue(SaveRequestXml.Id, saveRequest.Id);
            saveXml.SetValue(SaveRequestXml.DataSource, saveRequest.DataSource);
            saveXml.SetValue(SaveRequestXml.WorkflowDefName, saveRequest.WorkflowDefName);

            // Empty parameters and context parameters without context are not written, so their
            // elements are then absent.
            if (saveRequest.Parameters != null && saveRequest.Parameters.Any())
            {
                saveXml.Add(_parameterCollectionLoader.CreateXml(saveRequest.Parameters, SaveRequestXml.Parameters));
            }

            if (saveRequest.ContextParameters != null && saveRequest.ContextParameters.HasContext)
            {
                saveXml.Add(_contextParameterCollectionLoader.CreateXml(saveRequest.ContextParameters, SaveRequestXml.ContextParameters));
            }

            // The merged workflow context is written as one element; reading merges it again with
            // the context of the first entity that has one.
            if (saveRequest.WorkflowContext != null)
            {
                var workflowContextXml = _workflowContextLoader.CreateXml(saveRequest.WorkflowContext);
                saveXml.Add(workflowContextXml);
            }

            if (saveRequest.Settings != null)
            {
                saveXml.Add(_saveSettingsLoader.CreateXml(saveRequest.Settings));
            }

            // The entity set is written with no null check, in line with the read side, which
            // expects it.
            var entitySetLoader = new EntitySetLoader(Session);
            saveXml.Add(entitySetLoader.CreateXml(saveRequest.EntitySet));

            if (saveRequest.DataSourceCriteria != null)
            {
                var criteriaLoader = new DataSourceCriteriaLoader(this.Session);
                saveXml.Add(criteriaLoader.CreateXml(saveRequest.DataSourceCriteria, SaveRequestXml.DataSourceCriteria));
            }
        }
    }

    /// <summary>
    /// Element names shared by SaveRequestLoader for both reading and writing, including the Save
    /// and Saves names given to the base loader. Changing a value changes the XML format in both
    /// directions.
    /// </summary>
    public class SaveRequestXml
    {
        public const string Save = "Save";
        public const string Saves = "Saves";
        public const string ContextParameters = "ContextParameters";
        public const string DataSource = "DataSource";
        public const string WorkflowDefName = "WorkflowDefName";
        public const string Id = "Id";
        public const string Parameters = "Parameters";
        public const string Settings = "Settings";
        public const string WorkflowContext = "WorkflowContext";
        public const string DataSourceCriteria = "DataSourceCriteria";
   }
}
