/*
 * Holds the name, alias, data type, label, description and notes of one target attribute. A new
 * instance has DataType String, the same default OperationLoader uses when an Attribute element
 * has no DataType.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.outflow.operation
{
  /// <summary>
  /// One attribute a transform operation writes to its target items.
  /// </summary>
  public class TransformOperationAttribute
  {
    public TransformOperationAttribute()
    {
      DataType = EntityAttributeDataType.String;
    }

    /// <summary>
    /// Copies member by member; TransformOperation's copy constructor uses it for each attribute in
    /// its list.
    /// </summary>
    public TransformOperationAttribute(TransformOperationAttribute attribute)
    {
      Name = attribute.Name;
      Alias = attribute.Alias;
      DataType = attribute.DataType;
      EntityDefAttributeLabel = attribute.EntityDefAttributeLabel;
      EntityDefAttributeDescription = attribute.EntityDefAttributeDescription;
      Notes = attribute.Notes;
    }

    public string Name { get; set; }

    public string Alias { get; set; }

    public EntityAttributeDataType DataType { get; set; }

    public string EntityDefAttributeLabel { get; set; }

    public string EntityDefAttributeDescription { get; set; }

    public string Notes { get; set; }
  }
}
