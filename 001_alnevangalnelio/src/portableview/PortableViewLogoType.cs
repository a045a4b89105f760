/*
 * The logo source for a portable view; Default is the zero value.
 */
namespace alnevan.galnelio.portableview
{
    public enum PortableViewLogoType
    {
        Default,
        Attribute,
        Project,
        Domain
    }
}
