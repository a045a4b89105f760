namespace alnevan.galnelio.hub.directive;

/// <summary>
/// Defines how the state machine handles a specific directive.
/// </summary>
public enum ContinueMode
{
    /// <summary>
    /// Default is the zero value, so directives are handled normally unless Bypass is set.
    /// </summary>
    Default,

    Bypass
}
