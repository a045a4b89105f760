/*
 * Request body for the zip calls: the zip file name, the entity ids whose content goes into it,
 * and the range that chunked reads use.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.internals
{
    public class ZipByEntity
    {
        public ZipByEntity()
        {
            EntityIds = new List<long>();
        }

        public string FileName { get; set; }

        public List<long> EntityIds { get; set; }

        public long ChunkStart { get; set; }

        public long ChunkLength { get; set; }
    }
}
