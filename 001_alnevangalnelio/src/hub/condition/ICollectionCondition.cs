namespace alnevan.galnelio.hub.condition
{
    /// <summary>
    /// Marks a condition that only groups child conditions (AllOf, AnyOf, NoneOf), so walkers
    /// descend into it.
    /// </summary>
    public interface ICollectionCondition
    {
    }
}
