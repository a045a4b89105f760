/*
 * Lower-case members jpg and png; jpg is 0 and the default.
 */
namespace alnevan.galnelio.ui.loader
{
    public enum ImageFileType
    {
        jpg,
        png
    }
}
