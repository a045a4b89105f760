namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Converts one kind of object into another.
    /// </summary>
    public interface IConverter<TSource, TTarget>
    {
        TTarget Convert(TSource source);
    }
}
