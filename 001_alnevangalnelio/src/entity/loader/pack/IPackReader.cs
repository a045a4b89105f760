using System.IO;

namespace alnevan.galnelio.entity.loader.pack
{
    // A Pack Reader can unpack packed entitySet data.
    // GALNELIO Pack Readers - these readers must be able to unpack (or deserialize) data sets in the format in which they were packed (serialized) back into an entitySet.
    //                    GALNELIO readers are meant to be used on the source or target of the operations that serialize or deserialize the data.
    //                    They are for to and from wire formats and to be used in all memory entitySets that are not backed by storage systems.
    //                    The IdentityWriter produces the closest format to the JSON format, while other packWriters support proprietary formats
    // DataSource Pack Readers - these readers differ in that they unpack the data to be entirely consumed by a store. They do not support unpacking back to an entitySet
    //                    Thus they do not implement this interface. Instead they support reading the packed data directly to the destination. An example is the SQL Pack Reader,
    //                    which can BULK INSERT a pack file into a SQL Table, at amazing speeds.
    public interface IPackReader
    {
        /// <summary>
        /// Unpack needs the same strings table the writer produced, as the stream alone does not
        /// carry it.
        /// </summary>
        EntitySet Unpack(MemoryStream packStream, byte[] strings);
    }
}
