/*
 * Template format for portable views; Word is the only member.
 */
namespace alnevan.galnelio.portableview
{
    public enum PortableViewTemplateType
    {
        Word
    }
}
