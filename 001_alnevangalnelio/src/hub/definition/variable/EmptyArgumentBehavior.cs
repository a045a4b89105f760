namespace alnevan.galnelio.hub.definition.variable;

/// <summary>
/// Defines how to handle defaulting operation based on whether argument or value to default is empty.
/// </summary>
public enum EmptyArgumentBehavior
{
    /// <summary>
    /// Default is the zero value and so the behaviour when none is set.
    /// </summary>
    Default,

    DefaultEmpty,

    DefaultZero
}
