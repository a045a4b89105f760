/*
 * Holds a data request's id, output text, completion flag, file path and log id.
 */
using System;

namespace alnevan.galnelio.datarequest
{
    public class DataRequestState
    {
        public Guid Id { get; set; }
        public string Output { get; set; }
        public bool Complete { get; set; }
        public string FilePath { get; set; }
        public long LogId { get; set; }
    }
}
