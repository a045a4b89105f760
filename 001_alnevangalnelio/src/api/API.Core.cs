using alnevan.galnelio.message;
using System.Collections.Generic;

namespace alnevan.galnelio.api;
#pragma warning disable CA1707, CA1580

/// <summary>
/// Defines the base API result interface.
/// </summary>
public interface IAPIResultBase
{
    /// <summary>
    /// Gets the id.
    /// </summary>
    string Id { get; set; }

    /// <summary>
    /// Gets the confirmations.
    /// </summary>
    IReadOnlyList<ConfirmationMessage> Confirmations { get; }

    /// <summary>
    /// Gets a value indicating whether has confirmations.
    /// </summary>
    bool HasConfirmations { get; }

    /// <summary>
    /// Gets a value indicating whether has errors.
    /// </summary>
    bool HasErrors { get; }

    /// <summary>
    /// Gets the errors.
    /// </summary>
    List<ErrorMessage> Errors { get; }

    /// <summary>
    /// Adds the confirmation.
    /// </summary>
    /// <param name="confirmation">The confirmation.</param>
    void AddConfirmation( ConfirmationMessage confirmation );

    /// <summary>
    /// Adds the confirmations.
    /// </summary>
    /// <param name="confirmations">The confirmations.</param>
    void AddConfirmations( IEnumerable<ConfirmationMessage> confirmations );

    /// <summary>
    /// Adds the error.
    /// </summary>
    /// <param name="error">The error.</param>
    void AddError( ErrorMessage error );

    /// <summary>
    /// Adds the errors.
    /// </summary>
    /// <param name="errors">The errors.</param>
    void AddErrors( IEnumerable<ErrorMessage> errors );

    /// <summary>
    /// Adds the errors.
    /// </summary>
    /// <param name="resultBase">The result base.</param>
    void AddErrors( IAPIResultBase resultBase );

    /// <summary>
    /// Converts to xml.
    /// </summary>
    /// <returns>A string.</returns>
    string ToXml();
}
