/*
 * Callback type that receives one SaveResult.
 */
namespace alnevan.galnelio.service.save
{
    public delegate void SaveResultHandler(SaveResult saveResult);
}
