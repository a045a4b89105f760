/*
 * Shared string keys that name the report's image data sources and the field that holds the image
 * data.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    internal class Constants
    {
        public const string EntityToImageDataSourceName = "EntityImage";
        public const string ImageDataSourceName = "ImageData";
        public const string ImageDataFieldName = "ImageData";
    }
}
