/*
 * The kind of template part: table, list, or whole document.
 */
namespace alnevan.galnelio.portableview
{
    public enum TemplatePartType
    {
        Table,
        List,
        Document
    }
}
