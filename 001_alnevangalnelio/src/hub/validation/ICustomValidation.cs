using System.Collections.Generic;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// T is the result type of a single check. Validations lists the rules, and Validation
    /// evaluates one of them.
    /// </summary>
    public interface ICustomValidation<T>
    {
        /// <summary>
        /// Returns enumberatble Validation objects.
        /// </summary>
        /// <returns>Enumerable Validation object.</returns>
        IEnumerable<Validation> Validations();

        /// <summary>
        /// Returns a single Validation object.
        /// </summary>
        /// <param name="validation">Validation object.</param>
        /// <returns>Validation object.</returns>
        T Validation(Validation validation);
    }
}
