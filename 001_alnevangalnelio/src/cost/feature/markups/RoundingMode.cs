namespace alnevan.galnelio.cost.feature.markups
{
    /// <summary>
    /// How a markup amount is rounded at its rounding scale.
    /// </summary>
    public enum RoundingMode
    {
        RoundDown
    }
}
