/*
 * A processor query-context mode and the parameter name under which it travels.
 */
using System;

namespace alnevan.galnelio.hub.query.processor
{
    [Serializable]
    public enum ProcessorQueryContextMode
    {
        Default,
        Items
    }

    [Serializable]
    public static class ProcessorQueryContextNames
    {
        /// <summary>
        /// Equals nameof(ProcessorQueryContextMode), the enum's own type name.
        /// </summary>
        public const string ParameterName = "ProcessorQueryContextMode";
    }
}
