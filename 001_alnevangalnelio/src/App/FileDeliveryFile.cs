/*
 * Holds one downloadable file: its label, name, MIME type and raw bytes, with the bytes marked for
 * a file editor. The copy constructor assigns all four values from the source.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class FileDeliveryFile
    {
        private string _mimeType;

        private byte[] _data;

        private string _label;

        private string _name;

        public FileDeliveryFile()
        {
        }

        public FileDeliveryFile(FileDeliveryFile fileDeliveryFile)
        {
            this.Label = fileDeliveryFile.Label;
            this.Name = fileDeliveryFile.Name;
            this.MimeType = fileDeliveryFile.MimeType;
            // This assigns the array reference, so the source and the copy share one byte array.
            // Writing into its bytes changes both objects, while assigning a new array to either
            // one does not affect the other.
            this.Data = fileDeliveryFile.Data;
        }

        [Bindable(true)]
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        [Bindable(true), FileEditor]
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        [Bindable(true)]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
