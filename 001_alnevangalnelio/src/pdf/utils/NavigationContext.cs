/*
 * Two property bags with no logic of their own. DocumentPosition records zoom, horizontal and
 * vertical position, page, OldFile and a selected annotation id, and NavigationContext bundles one
 * with annotations, entity and partition ids, a FileItem and the IsDirty and CanMarkup flags.
 */
using alnevan.galnelio.annotations;
using alnevan.galnelio.file;

namespace alnevan.galnelio.pdf.utils
{
    public class DocumentPosition
    {
        public double Zoom { get; set; }
        public double HorizontalPosition { get; set; }
        public double VerticalPosition { get; set; }
        public int Page { get; set; }
        public string OldFile { get; set; }
        public string SelectedAnnotationId { get; set; }
    }

    public class NavigationContext
    {
        public DocumentPosition DocumentPosition { get; set; }
        public IAlnevanAnnotation Annotations { get; set; }
        public long NavigationEntityId { get; set; }
        public string NavigationEntityDef { get; set; }
        public long NavigationPartitionId { get; set; }
        public FileItem FileItem { get; set; }
        public bool IsDirty { get; set; }
        public bool CanMarkup { get; set; }
    }
}
