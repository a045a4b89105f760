/*
 * Reads and writes outflow operations as XML on top of LoaderBase. createNew picks the object type
 * from the element name, createFromXml fills it from child values, and createXml writes the same
 * values back. getSingularXmlName and getListElements tie both single items and list entries to
 * the Transform element name. Reading and writing use the same Xml names and the same enum
 * defaults, so a change on one side needs the same change on the other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.inflow.operation;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.operation.loader
{
  /// <summary>
  /// Maps each outflow operation type to its own element name; the element name decides the type
  /// on load. Transform is the one type there is.
  /// </summary>
  public class OperationLoader : LoaderBase<Operation>
  {
    public OperationLoader()
      : base(Xml.Operation, Xml.Operations) { }

    protected override Operation createNew(XElement operationXml)
    {
      // Only the local name is compared, so a namespace on the element does not change the type
      // chosen; any name but Transform throws.
      switch (operationXml.Name.LocalName)
      {
        case Xml.Transform:
          return new TransformOperation();
      }

      throw new OperationLoaderException("{0} is not a known outflow operation", operationXml.Name.LocalName);
    }

    /// <summary>
    /// The base's default name is ignored: every TransformOperation is written as a Transform
    /// element, and any other Operation subtype throws.
    /// </summary>
    protected override XName getSingularXmlName(Operation operation, XName defaultSingularXmlName)
    {
      if (operation is TransformOperation)
      {
        return Xml.Transform;
      }

      throw new OperationLoaderException("Unknown outflow operation");
    }

    /// <summary>
    /// Only Transform children are returned, so other child elements of the list, including ones
    /// named Operation, are skipped on read.
    /// </summary>
    protected override IEnumerable<XElement> getListElements(XElement listXml, XName singularXmlName)
    {
      return listXml.Elements(Xml.Transform);
    }

    /// <summary>
    /// Description and Target belong to the Operation base and are read for any type; the remaining
    /// fields are read only when the object is a TransformOperation.
    /// </summary>
    protected override void createFromXml(XElement operationXml, Operation operation)
    {
      operation.Description = operationXml.GetString(Xml.Description, null);
      operation.Target = operationXml.GetString(Xml.Target, null);

      if (operation is TransformOperation transformOperation)
      {
        transformOperation.EntityDef = operationXml.GetString(Xml.EntityDef, null);
        transformOperation.TransformType = operationXml.GetEnum(Xml.TransformType, TransformType.Default);
        transformOperation.IncludeReferences = operationXml.GetEnum(Xml.IncludeReferences, BooleanType.Default);
        transformOperation.ResolvePartitionParent = operationXml.GetEnum(Xml.ResolvePartitionParent, BooleanType.Default);
        transformOperation.EntitySource = operationXml.GetString(Xml.EntitySource, null);
        transformOperation.TargetEntitySource = operationXml.GetString(Xml.TargetEntitySource, null);
        transformOperation.TargetEntitySourceAttribute = operationXml.GetString(Xml.TargetEntitySourceAttribute, null);
        transformOperation.NamedEntitySource = operationXml.GetString(Xml.NamedEntitySource, null);

        // Attributes are appended to the list the constructor created, so a missing Attributes
        // element leaves it empty. An Attribute element without DataType gets String, the same as
        // the attribute's own constructor.
        XElement attributesXml = operationXml.Element(Xml.Attributes);
        if (attributesXml != null)
        {
          foreach (XElement attributeXml in attributesXml.Elements(Xml.Attribute))
          {
            transformOperation.Attributes.Add(new TransformOperationAttribute
            {
              Name = attributeXml.GetString(Xml.Name, null),
              Alias = attributeXml.GetString(Xml.Alias, null),
              DataType = attributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.String),
              EntityDefAttributeLabel = attributeXml.GetString(Xml.EntityDefAttributeLabel, null),
              EntityDefAttributeDescription = attributeXml.GetString(Xml.EntityDefAttributeDescription, null),
              Notes = attributeXml.GetString(Xml.Notes, null)
            });
          }
        }

        XElement whereXml = operationXml.Element(Xml.Where);
        if (whereXml != null)
        {
          // The loaded list replaces the constructor's empty list; with no Where element the list
          // stays empty.
          transformOperation.Where = new ConditionalLoader().CreateListFromXml(whereXml);
        }
      }
    }

    /// <summary>
    /// Writes the fields in the same order and with the same enum defaults that createFromXml uses
    /// to read them.
    /// </summary>
    protected override void createXml(Operation operation, XElement operationXml)
    {
      operationXml.SetValue(Xml.Description, operation.Description);
      operationXml.SetValue(Xml.Target, operation.Target);

      if (operation is TransformOperation transformOperation)
      {
        operationXml.SetValue(Xml.EntityDef, transformOperation.EntityDef);
        operationXml.SetValue(Xml.TransformType, transformOperation.TransformType, TransformType.Default);
        operationXml.SetValue(Xml.IncludeReferences, transformOperation.IncludeReferences, BooleanType.Default);
        operationXml.SetValue(Xml.ResolvePartitionParent, transformOperation.ResolvePartitionParent, BooleanType.Default);
        operationXml.SetValue(Xml.EntitySource, transformOperation.EntitySource);
        operationXml.SetValue(Xml.TargetEntitySource, transformOperation.TargetEntitySource);
        operationXml.SetValue(Xml.TargetEntitySourceAttribute, transformOperation.TargetEntitySourceAttribute);
        operationXml.SetValue(Xml.NamedEntitySource, transformOperation.NamedEntitySource);

        // Empty lists write no element, which reads back as the constructor's empty lists.
        if (transformOperation.Attributes != null && transformOperation.Attributes.Any())
        {
          XElement attributesXml = new XElement(Xml.Attributes);
          foreach (TransformOperationAttribute attribute in transformOperation.Attributes)
          {
            XElement attributeXml = new XElement(Xml.Attribute);
            attributeXml.SetValue(Xml.Name, attribute.Name);
            attributeXml.SetValue(Xml.Alias, attribute.Alias);
            attributeXml.SetValue(Xml.DataType, attribute.DataType, EntityAttributeDataType.String);
            attributeXml.SetValue(Xml.EntityDefAttributeLabel, attribute.EntityDefAttributeLabel);
            attributeXml.SetValue(Xml.EntityDefAttributeDescription, attribute.EntityDefAttributeDescription);
            attributeXml.SetValue(Xml.Notes, attribute.Notes);
            attributesXml.Add(attributeXml);
          }
          operationXml.Add(attributesXml);
        }

        // The conditions are written under a Where element by the same ConditionalLoader that
        // createFromXml reads them with.
        if (transformOperation.Where != null && transformOperation.Where.Any())
        {
          operationXml.Add(new ConditionalLoader().CreateXmlFromList(transformOperation.Where, Xml.Where));
        }
      }
    }

    /// <summary>
    /// These names serve both reading and writing, so renaming one changes what both sides expect
    /// in the file.
    /// </summary>
    public static class Xml
    {
      public const string Operation = "Operation";
      public const string Operations = "Operations";
      public const string Transform = "Transform";
      public const string Description = "Description";
      public const string Target = "Target";
      public const string EntityDef = "EntityDef";
      public const string TransformType = "TransformType";
      public const string IncludeReferences = "IncludeReferences";
      public const string ResolvePartitionParent = "ResolvePartitionParent";
      public const string EntitySource = "EntitySource";
      public const string TargetEntitySource = "TargetEntitySource";
      public const string TargetEntitySourceAttribute = "TargetEntitySourceAttribute";
      public const string NamedEntitySource = "NamedEntitySource";
      public const string Attributes = "Attributes";
      public const string Attribute = "Attribute";
      public const string Name = "Name";
      public const string Alias = "Alias";
      public const string DataType = "DataType";
      public const string EntityDefAttributeLabel = "EntityDefAttributeLabel";
      public const string EntityDefAttributeDescription = "EntityDefAttributeDescription";
      public const string Notes = "Notes";
      public const string Where = "Where";
    }
  }
}
