namespace alnevan.galnelio.hub.definition.variable;

/// <summary>
///     Defines how variables definitions are searched when resolving.
/// </summary>
public enum VariableScope
{
    /// <summary>
    /// Default is zero; LocalOnly and Resolve have to be chosen explicitly.
    /// </summary>
    Default,

    LocalOnly,

    Resolve
}
