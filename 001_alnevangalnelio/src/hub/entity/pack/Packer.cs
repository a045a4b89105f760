using System.IO;

namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// Packs records into a data array and a string table with PackWriter, and reads them back
/// with PackReader. The two arrays belong together.
/// </summary>
public static class Packer
{
    public static void Pack(this EntityData[] entityDatas, out byte[] data, out byte[] strings)
    {
        Pack(entityDatas, null, out data, out strings);
    }

    public static void Pack(this EntityData[] entityDatas, IPackWriterEventSink packWriterEventSink, out byte[] data, out byte[] strings)
    {
        using (var packStream = new MemoryStream())
        {
            new PackWriter(packWriterEventSink).Pack(entityDatas, packStream, out strings);
            data = packStream.ToArray();
        }
    }

    public static EntityData[] Unpack(this byte[] data, byte[] strings, IPackReaderEventSink packReaderEventSink = null)
    {
        return new PackReader(packReaderEventSink ?? new PackReaderEventSink()).Unpack(data, strings);
    }
}
