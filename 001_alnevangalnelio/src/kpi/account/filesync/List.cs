/*
 * Wraps a host's file sync entries; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.account.filesync
{
    public class List
    {
        public List()
        {
            fileSyncs = new List<FileSync>();
        }

        public List<FileSync> fileSyncs { get; set; }
    }
}
