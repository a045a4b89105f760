/*
 * A concrete child-directive container. One constructor builds it in code under the name Target
 * and the other loads it from properties; all behaviour comes from EntityFlowProcessDataDirective.
 */
using System.ComponentModel;
using alnevan.galnelio.app;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    public class EntityFlowProcessTargetDirective : EntityFlowProcessDataDirective
    {
        public EntityFlowProcessTargetDirective()
            :base(Names.Target)
        {
        }

        public EntityFlowProcessTargetDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        public static class Names
        {
            public const string Target = "Target";
        }
    }
}
