/*
 * Callback type that receives one GetResult; the @ prefix marks get as an identifier.
 */
namespace alnevan.galnelio.service.@get
{
    public delegate void GetResultHandler(GetResult getResult);
}
