/*
 * Export-side state that adds only a Successful flag to the shared import/export state base.
 */
using alnevan.galnelio.import;

namespace alnevan.galnelio.export
{
    public class ExportState : ImportExportStateBase
    {
        public bool Successful { get; set; }
    }
}
