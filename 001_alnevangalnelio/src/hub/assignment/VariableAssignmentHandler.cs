/*
 * Before an assignment is applied, this handler runs the base preparation and then, if the
 * assignment is a variable assignment that names a variable, replaces its value with that
 * variable's string as resolved by the current thread's VariableContext.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.assignment
{
    public abstract class VariableAssignmentHandler : AssignmentHandler
    {
        public VariableAssignmentHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Assignment assignment, IRuntimeMappingContext mappingContext) : base(next, toAttribute, assignment, mappingContext)
        {
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);
            var variableAssignment = _assignment as VariableAssignment;
            if (variableAssignment != null && string.IsNullOrEmpty(variableAssignment.Variable()) == false)
            {
                // If no VariableContext is active on this thread, the null-conditional yields
                // null, and that null is still passed to OverrideValueWithVariable.
                var value = ThreadContext<VariableContext>.Current?.ResolveToString(variableAssignment.Variable());
                variableAssignment.OverrideValueWithVariable(value);
            }
        }
    }
}
