/*
 * Exposes a read-only log data id string; implementers supply only a getter.
 */
namespace alnevan.galnelio.staticapplication.log
{
    public interface ILogData
    {
        string IdLogData { get; }
    }
}
