/*
 * Carries internal step action options in a property collection named Internal by default. Its one
 * flag, EnableOptimizedSaveClose, reads as false when unset, and the setter stores its argument as
 * the flag value.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class StepActionInternal : Propertied
    {
        public StepActionInternal() : base("Internal")
        {
		}
		public StepActionInternal(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public bool EnableOptimizedSaveClose()
        {
            return Properties.BoolOrDefault("EnableOptimizedSaveClose", false).Value;
        }

        public StepActionInternal EnableOptimizedSaveClose(bool disable)
        {
            Properties.Bool("EnableOptimizedSaveClose", disable);
            return this;
        }
    }
}
