/*
 * Reads and writes one IsEmbeddedWorksheet flag kept in context parameters: it can be copied from
 * a hub event's parameters into another set, read back from an event, or switched on from a
 * caller's check of entity data.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.feature.embeddedworksheet;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    /// <summary>
    /// Defines a helper class for working with EmbeddedWorksheet related contexts
    /// and parameters.
    /// </summary>
    public class EmbeddedWorksheetContextHelper
    {
        /// <summary>
        /// Copies the flag only when the event has context parameters; otherwise contextParameters
        /// is left untouched, and an event without the flag passes on false.
        /// </summary>
        public static void SyncHubEventContextParameters(HubEvent hubEvent, HubContextParameters contextParameters)
        {
            // Ensure some default parameters exist that can be copied over
            if (hubEvent.ContextParametersOrNull() != null)
            {
                Boolean isEmbeddedWorksheet = hubEvent.ContextParameters().BooleanOrDefault("IsEmbeddedWorksheet", false);

                contextParameters.Boolean("IsEmbeddedWorksheet", isEmbeddedWorksheet);
            }
        }

        public static Boolean IsEmbeddedWorksheet(HubEvent hubEvent)
        {
            return hubEvent.ContextParameters().BooleanOrDefault("IsEmbeddedWorksheet", false);
        }

        /// <summary>
        /// Only ever writes true: a false validator result leaves any existing value in
        /// contextParameters as it was.
        /// </summary>
        public static void SetIsEmbeddedWorksheet(HubContextParameters contextParameters, EntityData entityData, Func<EntityData, Boolean> validator)
        {
            var result = validator(entityData);

            if (result)
            {
                contextParameters.Boolean("IsEmbeddedWorksheet", true);
            }
        }
    }
}
