/*
 * Holds a labelled URL. The label carries the LabelEditor mark, and the copy constructor assigns
 * both strings from the source.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class FileDeliveryLink
    {
        private string _label;

        private string _url;

        public FileDeliveryLink()
        {
        }

        public FileDeliveryLink(FileDeliveryLink fileDeliveryLink)
        {
            this.Label = fileDeliveryLink.Label;
            this.Url = fileDeliveryLink.Url;
        }

        [Bindable(true), LabelEditor]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Stored as given; nothing in this class checks its format.
        /// </summary>
        [Bindable(true)]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
