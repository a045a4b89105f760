/*
 * Converts WorkflowTrigger objects to and from XML through the LoaderBase hooks. Names and enum
 * values are stored as strings, and EnumHelper turns the enum values into text and back. The
 * optional Where conditions are passed to ConditionalLoader as a nested list element. Writing can
 * change the trigger itself by giving it a generated name.
 */
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class WorkflowTriggerLoader : LoaderBase<WorkflowTrigger>
    {
        public WorkflowTriggerLoader() : base("WorkflowTrigger", "WorkflowTriggers")
        { }

        #region Base Methods
        protected override void createFromXml(XElement workflowTriggerXml, WorkflowTrigger workflowTrigger)
        {
            workflowTrigger.Name = workflowTriggerXml.GetString("Name");
            workflowTrigger.WorkflowName = workflowTriggerXml.GetString("WorkflowName");
            workflowTrigger.WorkflowStepName = workflowTriggerXml.GetString("WorkflowStepName");
            // TriggerType.New and TriggerActionType.Save are the default values handed to
            // EnumHelper.Parse for these two fields.
            workflowTrigger.TriggerType = EnumHelper<TriggerType>.Parse(workflowTriggerXml.GetString("TriggerType"), TriggerType.New);
            workflowTrigger.TriggerAction = EnumHelper<TriggerActionType>.Parse(workflowTriggerXml.GetString("TriggerAction"), TriggerActionType.Save);
            workflowTrigger.EntityDefName = workflowTriggerXml.GetString("EntityDefName");
            workflowTrigger.NotMetMessage = workflowTriggerXml.GetString("NotMetMessage");

            // Where is assigned only when the element exists; otherwise the trigger keeps whatever
            // Where it already had.
            if (workflowTriggerXml.Element("Where") != null)
            {
                var loader = new ConditionalLoader();
                workflowTrigger.Where = loader.CreateListFromXml(workflowTriggerXml.Element("Where"), false);
            }
        }

        protected override void createXml(WorkflowTrigger workflowTrigger, XElement workflowTriggerXml)
        {
            // A null or empty name is replaced with a new GUID string on the trigger object
            // itself. The caller's instance and the XML then carry the same name, and later saves
            // reuse it instead of generating another.
            if (string.IsNullOrEmpty(workflowTrigger.Name))
            {
                workflowTrigger.Name = Guid.NewGuid().ToString();
            }
            workflowTriggerXml.SetValue("Name", workflowTrigger.Name);
            workflowTriggerXml.SetValue("WorkflowName", workflowTrigger.WorkflowName);
            workflowTriggerXml.SetValue("WorkflowStepName", workflowTrigger.WorkflowStepName);
            workflowTriggerXml.SetValue("TriggerType", EnumHelper<TriggerType>.ToString(workflowTrigger.TriggerType));
            workflowTriggerXml.SetValue("TriggerAction", EnumHelper<TriggerActionType>.ToString(workflowTrigger.TriggerAction));
            workflowTriggerXml.SetValue("EntityDefName", workflowTrigger.EntityDefName);
            workflowTriggerXml.SetValue("NotMetMessage", workflowTrigger.NotMetMessage);

            // An empty Where list is not written, and the read side copes by skipping the
            // assignment when the element is absent.
            if (workflowTrigger.Where != null && workflowTrigger.Where.Count > 0)
            {
                var loader = new ConditionalLoader();
                workflowTriggerXml.Add(loader.CreateXmlFromList(workflowTrigger.Where, "Where"));
            }
        }
        #endregion
    }
}
