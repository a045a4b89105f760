using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition {

    [Bindable(BindableSupport.Yes)]
    public class PreviewDetailViewer : Propertied
    {
        public PreviewDetailViewer() : base("PreviewDetailViewer")
        {
        }

        public PreviewDetailViewer(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Used to select a shape on the specific page.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public string MarkupId()
        {
            return Properties.String("MarkupId");
        }

        public PreviewDetailViewer MarkupId(string markupId)
        {
            Properties.String("MarkupId", markupId);

            return this;
        }

        /// <summary>
        /// Used to select a page within the document.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public string Page()
        {
            return Properties.String("Page");
        }

        public PreviewDetailViewer Page(string page)
        {
            Properties.String("Page", page);

            return this;
        }

        /// <summary>
        /// This will temporarily change the the context while displaying the preview
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public string Path()
        {
            return Properties.String("Path");
        }

        public PreviewDetailViewer Path(string path)
        {
            Properties.String("Path", path);

            return this;
        }

    }
}
