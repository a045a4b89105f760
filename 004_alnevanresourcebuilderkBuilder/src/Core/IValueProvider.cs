namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// An item that wraps a plain value for editing and hands the value back.
    /// </summary>
    public interface IValueProvider
    {
        object GetValue();
    }
}
