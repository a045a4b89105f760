using System.IO;

namespace alnevan.galnelio.entity.loader.pack
{
    // A Pack Writer can pack entitySet data.
    // GALNELIO Pack Writers - these writers must be able to pack (or serialize) data sets and then use a matching GALNELIOPackReader to unpack (or deserialize) back into a new entitySet. GALNELIO
    //                    readers/writers are meant to be used on the source or target of the operations that serialize or deserialize the data.
    //                    They are for wire formats and to be used in all memory entitySets that are not backed by storage systems.
    //                    The IdentityWriter produces the closest format to the JSON format, while other packWriters support proprietary formats
    // DataSource Pack Writers - these writers differ in that they pack the data to be entirely consumed by a store. They do not support unpacking back to an entitySet
    //                    Thus they do not use GALNELIOPackReaders. Instead they support unpacking directly to the destination. An example is the SQL Pack Writer, which works with
    //                    the SQL Pack Reader to bulk insert a pack file back into a sql table.
    public interface IPackWriter
    {
        /// <summary>
        /// The strings array is an out value that must be kept with packStream and passed to the
        /// matching reader.
        /// </summary>
        void Pack(EntitySet entitySet, MemoryStream packStream, out byte[] strings);
    }
}
