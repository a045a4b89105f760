/*
 * A pathed field reporting its label, upper-case label, visibility, field kind, path kind and data
 * type.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface
    IDocumentsComponentField : IPathed
{
    string Label();

    string LabelUpper();

    bool IsVisible();

    DocumentsComponentFieldType FieldType();

    DocumentsComponentFieldPathType FieldPathType();

    alnevan.galnelio.hub.entity.AttributeType DataType();
}
