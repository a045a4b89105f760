/*
 * Describes a trigger that ties a workflow and step to an entity definition. It holds a trigger
 * type, an action, a list of Conditional filters under Where, and a message for when the
 * conditions are not met. Constructors start Where as an empty list. The copy constructor copies
 * each condition through Conditional's copy constructor, so the copy's filters can change without
 * affecting the source.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.configuration
{
    public class WorkflowTrigger
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _workflowName;
        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        private string _workflowStepName;
        public string WorkflowStepName
        {
            get { return _workflowStepName; }
            set { _workflowStepName = value; }
        }

        private string _entityDefName;
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        private TriggerType _triggerType;
        public TriggerType TriggerType
        {
            get { return _triggerType; }
            set { _triggerType = value; }
        }

        private TriggerActionType _triggerAction;
        public TriggerActionType TriggerAction
        {
            get { return _triggerAction; }
            set { _triggerAction = value; }
        }

        private List<Conditional> _where;
        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        private string _notMetMessage;
        public string NotMetMessage
	    {
		    get { return _notMetMessage; }
		    set { _notMetMessage = value; }
	    }

        public WorkflowTrigger()
        {
            // Where starts empty, though the setter can still replace it with null.
            Where = new List<Conditional>();
        }

        public WorkflowTrigger(WorkflowTrigger trigger)
        {
            Name = trigger.Name;
            WorkflowName = trigger.WorkflowName;
            WorkflowStepName = trigger.WorkflowStepName;
            EntityDefName = trigger.EntityDefName;
            TriggerType = trigger.TriggerType;
            TriggerAction = trigger.TriggerAction;
            NotMetMessage = trigger.NotMetMessage;
            // The copy always gets its own non-null list, even when the source's Where is null.
            Where = new List<Conditional>();

            //Add all custom filters
            if (trigger.Where != null)
            {
                foreach (var filter in trigger.Where)
                {
                    Where.Add(new Conditional(filter));
                }
            }
        }
    }
}
