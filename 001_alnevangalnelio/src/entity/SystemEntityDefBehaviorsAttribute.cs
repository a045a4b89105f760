/*
 * Field attribute that gathers the behaviors passed to it into a set, so a value repeated in the
 * argument list is stored once.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SystemEntityDefBehaviorsAttribute : Attribute
    {
        public HashSet<SystemEntityDefBehavior> Behaviors { get; private set; }

        public SystemEntityDefBehaviorsAttribute(params SystemEntityDefBehavior[] behaviors)
        {
            Behaviors = new HashSet<SystemEntityDefBehavior>(behaviors);
        }
    }
}
