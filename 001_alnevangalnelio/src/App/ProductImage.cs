/*
 * Holds an image's type and its raw bytes, with the bytes marked for an image-file editor.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class ProductImage
    {
        public ProductImage()
        {
        }

        public ProductImage(ProductImage productImage)
        {
            this.ImageType = productImage.ImageType;
            // This assigns the array reference, so the copy and the source share the same bytes;
            // changing a byte through either object changes it for both.
            this.ImageData = productImage.ImageData;
        }

        private ProductImageType _imageType;

        [Bindable(true)]
        public ProductImageType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }

        private byte[] _imageData;

        [Bindable(true), ImageFileEditor]
        public byte[] ImageData
        {
            get { return _imageData; }
            set { _imageData = value; }
        }
    }
}
