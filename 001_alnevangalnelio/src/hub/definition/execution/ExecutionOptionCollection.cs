/*
 * Keeps execution options in a PropertiedCollection, with ExecutionOption.Create turning each
 * stored element into its subclass.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.execution
{
    public class ExecutionOptionCollection : PropertiedCollection<ExecutionOption>
    {
        public ExecutionOptionCollection(string name) : base(name, ExecutionOption.Create) { }
        public ExecutionOptionCollection(PropertyCollection properties) : base(properties, ExecutionOption.Create) { }
    }
}
