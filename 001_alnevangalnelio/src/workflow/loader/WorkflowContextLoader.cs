/*
 * Converts a workflow context to and from XML, covering an optional action, a domain share id, a
 * participant, a workflow instance and a step name. CreateFromXml and CreateXml mirror each other
 * element by element. Participant and entity key work is handed to WorkflowParticipantLoader and
 * EntityKeyLoader. The list methods wrap both directions for a WorkflowContexts container. The
 * workflow's DomainKey element is read and written under a literal name rather than a Workflow.Xml
 * constant.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;

// # # -=UDTHE=- Start added userdef.

// # # -=UDTHE=- End added userdef.

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// Generated code for WorkflowContext class.
    /// </summary>
    public class WorkflowContextLoader
    {
        /// <summary>
        /// Returns an instance of a WorkflowContext class with name filled in from WorkflowContext xml.
        /// </summary>
        /// <param name="workflowContextXml"></param>
        /// <returns></returns>
        public WorkflowContext CreateFromXml(XElement workflowContextXml)
        {
            // # # -=UDTHE=- Start CreateFromXml.

            WorkflowContext workflowContext = new WorkflowContext();

            // An absent Action element leaves Action unset, so CreateXml later writes no Action
            // element for it.
            var workflowActionXml = workflowContextXml.Element(WorkflowContext.Xml.Action);
            if (workflowActionXml != null)
            {
                workflowContext.Action = new WorkflowAction
                {
                    Name = workflowActionXml.GetString(WorkflowAction.Xml.Name),
                    IsRecall = workflowActionXml.GetBool(WorkflowAction.Xml.IsRecall)
                };
            }

            // DomainShareId is read whether or not the element exists, while CreateXml writes it
            // back only when it is non-empty.
            workflowContext.DomainShareId = workflowContextXml.GetString(WorkflowContext.Xml.DomainShareId);

            var participantXml = workflowContextXml.Element(WorkflowContext.Xml.Participant);
            if (participantXml != null)
                workflowContext.Participant = new WorkflowParticipantLoader().CreateFromXml(participantXml);

            XElement workflowXml = workflowContextXml.Element(WorkflowContext.Xml.Workflow);

            if (workflowXml != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                var workflow = new Workflow
                {
                    Name = workflowXml.GetString(Workflow.Xml.Name)
                };

                XElement entityKeyXml = workflowXml.Element(Workflow.Xml.Key);
                // A missing Key element still yields a fresh EntityKey rather than null. CreateXml
                // only checks Key for null, so a context read without a key gains a Key element
                // when written back.
                workflow.Key = entityKeyXml != null ? entityKeyLoader.CreateFromXml(entityKeyXml) : new alnevan.galnelio.entity.EntityKey();

                var domainKeyXml = workflowXml.Element("DomainKey");
                if (domainKeyXml != null)
                {
                    // The sibling DomainKey element fills the key's domain only when the key lacks
                    // one. For example, a key carrying DomainKey "A" next to a DomainKey element
                    // "B" keeps "A" on the key, while workflow.DomainKey becomes "B".
                    if (workflow.Key != null && string.IsNullOrEmpty(workflow.Key.DomainKey))
                    {
                        workflow.Key.DomainKey = domainKeyXml.Value;
                    }
                    workflow.DomainKey = domainKeyXml.Value;
                }

                workflowContext.WorkflowInstance = workflow;
            }

            workflowContext.StepName = workflowContextXml.GetString(WorkflowContext.Xml.StepName);

            // # # -=UDTHE=- End CreateFromXml.

            return workflowContext;
        }

        /// <summary>
        /// Returns an xml representation of the WorkflowContext instance workflowContext.
        /// </summary>
        /// <param name="workflowContext"></param>
        /// <returns></returns>
        public XElement CreateXml(WorkflowContext workflowContext)
        {
            // # # -=UDTHE=- Start CreateXml.

            var workflowContextXml = new XElement(WorkflowContext.Xml.WorkflowContext);

            // The action element uses the WorkflowContext constant that CreateFromXml looks up,
            // while its children use WorkflowAction names.
            if (workflowContext.Action != null)
            {
                var workflowActionXml = new XElement(WorkflowContext.Xml.Action);
                workflowActionXml.SetValue(WorkflowAction.Xml.Name, workflowContext.Action.Name);
                workflowActionXml.SetValue(WorkflowAction.Xml.IsRecall, workflowContext.Action.IsRecall);
                workflowContextXml.Add(workflowActionXml);
            }

            // have to check if shareId is empty cause setvalue accepts string and have to convert first which will cause null value error
            if(!(string.IsNullOrEmpty(workflowContext.DomainShareId)))
                workflowContextXml.SetValue(WorkflowContext.Xml.DomainShareId, workflowContext.DomainShareId);

            if (workflowContext.Participant != null)
                workflowContextXml.Add(new WorkflowParticipantLoader().CreateXml(workflowContext.Participant));

            // Inside the workflow element, Name and DomainKey are written only when non-empty and
            // Key only when non-null, so each matches one read branch in CreateFromXml.
            if (workflowContext.WorkflowInstance != null)
            {
                XElement workflowXml = new XElement(WorkflowContext.Xml.Workflow);

                if (!string.IsNullOrEmpty(workflowContext.WorkflowInstance.Name))
                {
                    workflowXml.SetValue(Workflow.Xml.Name, workflowContext.WorkflowInstance.Name);
                }

                if (workflowContext.WorkflowInstance.Key != null)
                {
                    EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                    workflowXml.Add(entityKeyLoader.CreateXml(workflowContext.WorkflowInstance.Key));
                }

                if(!string.IsNullOrEmpty(workflowContext.WorkflowInstance.DomainKey))
                {
                    // It is written as a plain child named DomainKey, the same literal
                    // CreateFromXml looks for.
                    var domainKeyElement = new XElement("DomainKey") { Value= workflowContext.WorkflowInstance.DomainKey};
                    workflowXml.Add(domainKeyElement);
                }

                workflowContextXml.Add(workflowXml);
            }

            // StepName is passed on unconditionally, unlike DomainShareId above.
            workflowContextXml.SetValue(WorkflowContext.Xml.StepName, workflowContext.StepName);

            // # # -=UDTHE=- End CreateXml.

            return workflowContextXml;
        }

        /// <summary>
        ///Returns an xml representation of the GenericWorkflowContext entitys.
        /// </summary>
        /// <param name="entitys"></param>
        /// <returns></returns>
        public XElement CreateListXml(System.Collections.Generic.IEnumerable<WorkflowContext> entitys)
        {
            // The XElement constructor enumerates the Select, so each context becomes one child in
            // input order. A null sequence makes Select throw ArgumentNullException.
            return new XElement(WorkflowContext.Xml.WorkflowContexts, entitys.Select(CreateXml));

        }

        /// <summary>
        /// Returns a list of WorkflowContext instances with name filled in from WorkflowContexts xml.
        /// </summary>
        /// <param name="workflowContextsXml"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<WorkflowContext> CreateListFromXml(XElement workflowContextsXml)
        {
            // Only direct children named WorkflowContext are taken, with CreateFromXml passed as
            // the converter for each one. Other children are ignored.
            return workflowContextsXml.Elements(WorkflowContext.Xml.WorkflowContext).ToList(CreateFromXml);
        }
    }
}
