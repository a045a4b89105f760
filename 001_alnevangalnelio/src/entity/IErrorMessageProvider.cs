/*
 * Collects errors from caption and detail text and reports whether any exist.
 */
using alnevan.galnelio.message;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
    public interface IErrorMessageProvider
    {
        void AddError(string caption, string detail);
        bool HasErrors { get; }
        IEnumerable<ErrorMessage> GetErrors();
        List<ErrorMessage> Errors { get; }
    }
}
