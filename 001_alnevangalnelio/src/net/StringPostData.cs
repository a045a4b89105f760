/*
 * Text body sent as UTF-8 with the application/x-www-form-urlencoded content type.
 */
namespace alnevan.galnelio.net
{
    public class StringPostData : PostData
    {
        public string Data { get; set; }
    }
}
