using System;
using System.Globalization;

namespace Program.Tests.galnelio
{
    /// <summary>
    /// Sets the current culture for the tests that read or write numbers and dates under another
    /// culture, and puts the former culture back when disposed.
    /// </summary>
    internal sealed class CultureScope : IDisposable
    {
        private readonly CultureInfo _former = CultureInfo.CurrentCulture;

        public CultureScope(CultureInfo culture)
        {
            CultureInfo.CurrentCulture = culture;
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _former;
        }
    }
}
