/*
 * Defines a "System_TaskParticipants" variable with an Entities path and an optional WithStatus
 * filter, both stored as strings under their own keys. Setters return the instance, so calls chain
 * with the inherited Variable<T> setters.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class System_TaskParticipantsVariable : Variable<System_TaskParticipantsVariable>
    {
        public static class Names
        {
            public const string System_TaskParticipants = "System_TaskParticipants";
        }

        /// <summary>
        /// Entities is tagged PathEditor here, whereas other variables in this namespace tag
        /// Entities with ExpressionEditor.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string Entities() => Properties.String("Entities");

        public System_TaskParticipantsVariable Entities(string entities)
        {
            Properties.String("Entities", entities);
            return this;
        }

        /// <summary>
        /// Filter participants by the status code
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public string WithStatus() => Properties.String("WithStatus");

        /// <summary>
        /// Filter participants by the status code
        /// </summary>
        /// <param name="withStatus">status code to filter the results</param>
        public System_TaskParticipantsVariable WithStatus(string withStatus)
        {
            // The value is stored exactly as given under "WithStatus"; no check is made here that
            // the status code exists.
            Properties.String("WithStatus", withStatus);
            return this;
        }

        public System_TaskParticipantsVariable() : base(Names.System_TaskParticipants)
        {

        }

        /// <summary>
        /// Lets a subclass or caller register these settings under a different name.
        /// </summary>
        public System_TaskParticipantsVariable(string name) : base(name)
        {

        }

        public System_TaskParticipantsVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
