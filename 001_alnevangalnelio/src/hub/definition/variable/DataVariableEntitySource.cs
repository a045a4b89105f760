namespace alnevan.galnelio.hub.definition.variable;

/// <summary>
///     Defines the source of which to find existing data varSet entities
/// </summary>
public enum DataVariableEntitySource
{
    /// <summary>
    ///     Indicates any source is valid
    /// </summary>
    Default,

    /// <summary>
    ///     Indicates that the entity should be new entity that does not exist and is not in any VariableSet.
    /// </summary>
    New,

    /// <summary>
    ///     Indicates the source should be an Entity already defined in a VariableSet
    /// </summary>
    Variable,

    /// <summary>
    ///     Indicates the source should be a dictionary provided by Dictionary source variable. (I.e. a non-hub data variable)
    /// </summary>
    Dictionary,

    /// <summary>
    /// Current is the last member, so its value is four; adding members before it would change that
    /// number.
    /// </summary>
    Current
}
