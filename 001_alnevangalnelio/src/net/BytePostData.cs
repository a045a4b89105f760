/*
 * Raw bytes, sent from Offset for Count, with no content type.
 */
namespace alnevan.galnelio.net
{
    public class BytePostData : PostData
    {
        public byte[] Data { get; set; }
        public int Offset { get; set; }
        public int Count { get; set; }
    }
}
