using System;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the operations along with their respective multiselect operations.
    /// </summary>
    [Flags]
    public enum EntityAttributeOperationType : byte
    {
        /// <summary>
        /// Represents an unknown or default operation.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Represents a combination of 'Append' and 'Replace' functionalities.
        /// </summary>
        Add = 1, // Append and Replace

        /// <summary>
        /// Appends a one or more values.
        /// </summary>
        Append = 2,

        /// <summary>
        /// Updates one or more existing values.
        /// </summary>
        Update = 4,

        /// <summary>
        /// Removes a one or more existing values.
        /// </summary>
        Remove = 8,

        /// <summary>
        /// Replaces one or more values.
        /// </summary>
        Replace = 16,
    }
}
