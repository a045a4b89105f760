/*
 * Defines a document-transfer field whose only setting of its own is an entity label string kept
 * in its property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TransferDocuments : Field<TransferDocuments>
  {
    public override string Type
    {
      get { return Names.TransferDocuments; }
    }

    [Bindable(true)]
    [LabelEditor]
    public string EntityLabel()
    {
      // Reads the label as stored; the LabelEditor attribute marks it for the label editor, and
      // the setter returns the instance for chaining.
      return Properties.String(Names.EntityLabel);
    }

    public TransferDocuments EntityLabel(string entityLabel)
    {
      Properties.String(Names.EntityLabel, entityLabel);
      return this;
    }

    public TransferDocuments() : base(Names.TransferDocuments)
    {
    }

    public TransferDocuments(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string TransferDocuments = "TransferDocuments";
      public const string Intakes = "Intakes";
      public const string EntityLabel = "EntityLabel";
    }
  }
}
