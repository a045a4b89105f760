using System;

namespace alnevan.galnelio.message
{
    /// <summary>
    /// Contains static properties that identify Alnevan Error message types.
    /// </summary>
    [Serializable]
    public static class ErrorMessageType
    {
        /// <summary>
        /// Error categories compared as exact text.
        /// </summary>
        public const string Permission = "Permission";
        public const string Platform = "Platform";
        public const string Schema = "Schema";
    }
}
