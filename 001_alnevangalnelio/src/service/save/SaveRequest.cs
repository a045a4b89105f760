/*
 * Request to save a set of entities against a data source, with optional workflow, scripting
 * switches, parameters and settings.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.workflow;
using System;

namespace alnevan.galnelio.service.save
{
    public class SaveRequest : IRequest
    {
        public string Id { get; set; }
        public ContextParameterCollection ContextParameters { get; set; }
        public string DataSource { get; set; }
        public String WorkflowDefName { get; set; }
        public bool DisableBeforeSaveScripting { get; set; }
        public bool DisableAfterSaveScripting { get; set; }
        public WorkflowContext WorkflowContext { get; set; }
        public EntitySet EntitySet { get; set; }
        public SaveSettings Settings { get; set; }
        public ParameterCollection Parameters { get; set; }
        public DataSourceCriteria DataSourceCriteria { get; set; }

        public SaveRequest()
        {
            // Each instance gets a new GUID string as its Id; EntitySet and Parameters start
            // empty, while the other members start null.
            Id = Guid.NewGuid().ToString();
            EntitySet = new EntitySet();
            Parameters = new ParameterCollection();
        }

        public void AddEntity(Entity entity)
        {
            EntitySet.Entities.Add(entity);
            // TotalRecords is kept in step only through AddEntity; adding to EntitySet.Entities
            // directly leaves the count unchanged.
            EntitySet.TotalRecords++;
        }

        public string ToXml(SessionInstance session)
        {
            // A new loader bound to the given session is built on each call.
            SaveRequestLoader saveRequestLoader = new SaveRequestLoader(session);
            return saveRequestLoader.CreateXml(this).ToString();
        }
    }
}
