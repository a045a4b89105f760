/*
 * Document request holding a label, default instructions, and optional Return and Update sections.
 * Plain strings are read and written straight through Properties. Return and Update are objects,
 * each backed by a nested property collection; the setters update the field and the nested section
 * together, and onPropertiesSet rebuilds both fields when a document is loaded.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.request
{
  [Bindable(true)]
  public class Document : Request
  {
    public static class Names
    {
      public const string Document = "Document";

      public const string Label = "Label";

      public const string DefaultInstructions = "DefaultInstructions";

      public const string Return = "Return";
      public const string Update = "Update";
    }

    /// <summary>
    /// Cached wrappers over the nested Return and Update sections; each is null when its section is
    /// absent.
    /// </summary>
    private DocumentReturn _return = null;
    private DocumentUpdate _update = null;

    [Bindable(true)]
    public string Label() => Properties.String(Names.Label);

    /// <summary>
    /// Label and its getter hide the Request versions and use the same key, so chaining from a
    /// Document reference keeps the Document type.
    /// </summary>
    public Document Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    [Bindable(true)]
    public DocumentReturn Return() => _return;

    public Document Return(DocumentReturn @return)
    {
      // The nested section is replaced with the new object's own properties, or set to null when
      // clearing, so the cached field and the stored data stay in step.
      Properties.Properties(Names.Return, @return != null ? @return.Properties : null);
      _return = @return;
      return this;
    }

    [Bindable(true)]
    public DocumentUpdate Update() => _update;

    public Document Update(DocumentUpdate update)
    {
      Properties.Properties(Names.Update, update != null ? update.Properties : null);
      _update = update;
      return this;
    }

    [Bindable(true)]
    public string DefaultInstructions() => Properties.String(Names.DefaultInstructions);

    public Document DefaultInstructions(string defaultInstructions)
    {
      Properties.String(Names.DefaultInstructions, defaultInstructions);
      return this;
    }

    /// <summary>
    /// Only a setter is declared here. Reading goes through Request.EntityLabel, which uses the
    /// same "EntityLabel" key.
    /// </summary>
    [Bindable(true)]
    public Document EntityLabel(string entityLabel)
    {
      Properties.String("EntityLabel", entityLabel);
      return this;
    }

    public Document() : base(Names.Document) { }

    public Document(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      // The base runs first, before the nested sections are rebuilt.
      base.onPropertiesSet();

      // A section is wrapped only if it is stored, so a missing one leaves its field null.
      var properties = Properties.Properties(Names.Return);

      if (properties != null)
      {
        _return = new DocumentReturn(properties);
      }

      properties = Properties.Properties(Names.Update);

      if (properties != null)
      {
        _update = new DocumentUpdate(properties);
      }
    }
  }
}
