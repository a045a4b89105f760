/*
 * JSON text body, sent as UTF-8 with the application/json content type.
 */
namespace alnevan.galnelio.net
{
    public class JsonPostData : PostData
    {
        public string Data { get; set; }
    }
}
