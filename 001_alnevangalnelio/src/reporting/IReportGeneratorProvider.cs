/*
 * Creates report generators either from a session or from a formatting culture code. Both forms
 * take a localize function that maps one string to another.
 */
using alnevan.galnelio.session;
using System;

namespace alnevan.galnelio.reporting
{
    public interface IReportGeneratorProvider
    {
        IReportGenerator CreateReportGenerator(SessionInstance sessionInstance, Func<string, string> localize);
        /// <param name="formattingCultureCode">Culture code for Aconex Global Formats.</param>
        IReportGenerator CreateReportGenerator(string formattingCultureCode, Func<string, string> localize);
    }


}
