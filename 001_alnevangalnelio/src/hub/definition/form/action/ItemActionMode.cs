namespace alnevan.galnelio.hub.definition.form.action;

/// <summary>
///     Defines how items action will run.
/// </summary>
public enum ItemActionMode
{
    /// <summary>
    /// Add is the first member and so the zero value an unset field takes.
    /// </summary>
    Add,

    Remove
}
