/*
 * Element names for a single template and for a template list.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TemplateContainerXml
    {
        // Node Names
        public const string Template = nameof(Template);
        public const string Templates = nameof(Templates);
    }
}
