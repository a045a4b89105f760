namespace alnevan.galnelio.hub.definition.import;

/// <summary>
/// How to handle nested (one to many) link columns.
/// child means they are hierarchical (i.e. part of a work folder).
/// ref means they just reference entities in another folder (i.e. related companies)
/// </summary>
public enum LinkColumnRelationType
{
    /// <summary>
    /// Child is the zero value, so an unset relation is read as hierarchical.
    /// </summary>
    Child,

    Ref
}
