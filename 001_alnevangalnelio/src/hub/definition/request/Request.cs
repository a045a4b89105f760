/*
 * Abstract base for hub requests. It stores name, type, label, description and entity label under
 * fixed keys in its property collection, with chainable setters that return the base type. Create
 * and RequestCollection turn stored property collections back into concrete requests, keyed by
 * PropertyName.
 */
using alnevan.galnelio.property;
using System;
using System.Security.Policy;

namespace alnevan.galnelio.hub.definition.request
{
  public abstract class Request : Propertied
  {
    public static class Names
    {
      public const string Name = "Name";

      public const string Type = "Type";

      public const string Label = "Label";

      public const string Description = "Description";

      public const string EntityLabel = "EntityLabel";
    }

    public string Name() => Properties.String(Names.Name);

    public Request Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    /// <summary>
    /// An unset or unreadable type reads back as RequestType.Document.
    /// </summary>
    public RequestType Type() => Properties.EnumOrDefault(Names.Type, RequestType.Document);

    public Request Type(RequestType type)
    {
      Properties.Enum(Names.Type, type);
      return this;
    }

    public string Label() => Properties.String(Names.Label);

    public Request Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public string Description() => Properties.String(Names.Description);

    public Request Description(string description)
    {
      Properties.String(Names.Description, description);
      return this;
    }

    /// <summary>
    /// No setter is declared here; Document supplies one that writes the same key.
    /// </summary>
    public string EntityLabel() => Properties.String(Names.EntityLabel);

    public Request(string name) : base(name) { }

    public Request(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Only "Document" is recognised, and any other name gives null. The match is on the
    /// collection's PropertyName, not on the stored Type value.
    /// </summary>
    public static Request Create(PropertyCollection properties)
    {
      var name = properties.PropertyName;

      switch (name)
      {
        case Document.Names.Document:

          return new Document(properties);
      }

      return null;
    }
  }

  public class RequestCollection : PropertiedCollection<Request>
  {
    private static class Names
    {
      public const string RequestCollection = "Requests";
    }

    /// <summary>
    /// The default collection name is "Requests"; both constructors rebuild items through
    /// Request.Create.
    /// </summary>
    public RequestCollection() : base(Names.RequestCollection, Request.Create) { }

    public RequestCollection(PropertyCollection properties) : base(properties, Request.Create) { }
  }
}
