/*
 * Property bag describing one batch file: its name, PDF page count, zip entry count, and the
 * source file and page number it was split from.
 */
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.file
{
    public class BatchFileInfo
    {
        public string fileName { get; set; }
        public int pdfPageCount { get; set; }
        public int zipFileCount { get; set; }
        public string splitSourceFileName { get; set; }
        public int splitSourcePageNumber { get; set; }
    }

}
