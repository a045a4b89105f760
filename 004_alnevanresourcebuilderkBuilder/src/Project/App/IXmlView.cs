namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    /// <summary>
    /// A view that shows an app's XML; its view model drives the editor through it.
    /// </summary>
    public interface IXmlView
    {
        XmlEditor XmlEditor { get; }
    }
}
