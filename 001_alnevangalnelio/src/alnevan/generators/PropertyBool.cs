namespace alnevan.generators
{
    /// <summary>
    /// The state a generated bool property reads as while no value is stored.
    /// </summary>
    enum PropertyBool
    {
        Unset,
        False,
        True
    }
}
