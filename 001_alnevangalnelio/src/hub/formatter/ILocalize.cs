using System;

namespace alnevan.galnelio.hub.formatter
{
    /// <summary>
    /// Localizer exposes Localize as a Func, so it can be passed where a delegate is expected
    /// without wrapping it.
    /// </summary>
    public interface ILocalize
    {
        /// <summary>
        /// Gets a Func delegate that calls Localize method.
        /// </summary>
        Func<string, string> Localizer { get; }

        /// <summary>
        /// Gets the label localized by current locale.
        /// </summary>
        /// <param name="label">The label key.</param>
        /// <returns>The localized text for the specified label key.</returns>
        string Localize(string label);
    }
}
