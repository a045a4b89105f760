/*
 * Declares lookups of localized text by resource key and culture.
 */
using System.Globalization;

namespace alnevan.localization;

public interface ILocalizationController
{
    string Get(string resourceKey, CultureInfo cultureInfo);
    /// <summary>
    /// Same lookup, with the culture given as a code string.
    /// </summary>
    string Get(string resourceKey, string cultureCode);
}
