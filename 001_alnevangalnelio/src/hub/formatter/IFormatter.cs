using System;

namespace alnevan.galnelio.hub.formatter
{
    /// <summary>
    /// A platform formatter handed to AttributeFormatter: it formats a value and is its own format
    /// provider, as in formatter.Format(format, value, formatter).
    /// </summary>
    public interface IFormatter : ICustomFormatter, IFormatProvider
    {
    }
}
