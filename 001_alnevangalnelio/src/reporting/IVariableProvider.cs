/*
 * Read-only lookup that returns an object value for a variable name.
 */
namespace alnevan.galnelio.reporting
{
    public interface IVariableProvider
    {
        object this[string name] { get; }
    }
}
