/*
 * Callback type that receives one ExecuteResult.
 */
namespace alnevan.galnelio.service.execute
{
    public delegate void ExecuteResultHandler(ExecuteResult executeResult);
}
