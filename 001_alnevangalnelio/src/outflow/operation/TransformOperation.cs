/*
 * Holds the settings of one outflow transform: which entity definition to read, the transform and
 * reference flags, the source and target names, the attributes to write and the Where conditions.
 * Copy goes through the copy constructor, so code that holds only an Operation can duplicate it
 * and still get a TransformOperation.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.outflow.operation
{
  /// <summary>
  /// Outflow operation that turns the entities of EntityDef, filtered by Where, into target items
  /// with the listed attributes.
  /// </summary>
  public class TransformOperation : Operation
  {
    /// <summary>
    /// Both lists start empty rather than null, so OperationLoader can append attributes straight
    /// to Attributes after createNew.
    /// </summary>
    public TransformOperation()
    {
      Attributes = new List<TransformOperationAttribute>();
      Where = new List<Conditional>();
    }

    /// <summary>
    /// Deep copy: each attribute and condition gets a new instance, so the copy can be edited alone.
    /// </summary>
    public TransformOperation(TransformOperation transformOperation)
      : base(transformOperation)
    {
      EntityDef = transformOperation.EntityDef;
      TransformType = transformOperation.TransformType;
      IncludeReferences = transformOperation.IncludeReferences;
      ResolvePartitionParent = transformOperation.ResolvePartitionParent;
      EntitySource = transformOperation.EntitySource;
      TargetEntitySource = transformOperation.TargetEntitySource;
      TargetEntitySourceAttribute = transformOperation.TargetEntitySourceAttribute;
      NamedEntitySource = transformOperation.NamedEntitySource;

      // A null list on the source gives an empty list here, not null, so every copy has lists that
      // can be added to.
      Attributes = new List<TransformOperationAttribute>();
      if (transformOperation.Attributes != null)
      {
        foreach (TransformOperationAttribute attribute in transformOperation.Attributes)
        {
          Attributes.Add(new TransformOperationAttribute(attribute));
        }
      }

      Where = new List<Conditional>();
      if (transformOperation.Where != null)
      {
        foreach (Conditional conditional in transformOperation.Where)
        {
          Where.Add(new Conditional(conditional));
        }
      }
    }

    /// <summary>
    /// The result's runtime type stays TransformOperation even when the caller sees only the
    /// Operation base.
    /// </summary>
    public override Operation Copy()
    {
      return new TransformOperation(this);
    }

    public string EntityDef { get; set; }

    public TransformType TransformType { get; set; }

    public BooleanType IncludeReferences { get; set; }

    public BooleanType ResolvePartitionParent { get; set; }

    public string EntitySource { get; set; }

    public string TargetEntitySource { get; set; }

    public string TargetEntitySourceAttribute { get; set; }

    public string NamedEntitySource { get; set; }

    public List<TransformOperationAttribute> Attributes { get; set; }

    public List<Conditional> Where { get; set; }
  }
}
