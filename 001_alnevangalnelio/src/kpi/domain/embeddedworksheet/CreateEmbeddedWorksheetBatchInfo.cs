/*
 * Data holder that CreateEmbeddedWorksheetBatch returns, carrying the template file id, batch id,
 * file name and template name.
 */
using System;

namespace alnevan.galnelio.kpi.domain.embeddedworksheet
{
    public class CreateEmbeddedWorksheetBatchInfo
    {
        public Int64 TemplateFileId { get; set; }
        public String BatchId { get; set; }
        public String FileName { get; set; }
        public String TemplateName { get; set; }
    }
}
