/*
 * Wraps a property collection named "Default" that holds a Path string and a Value string; each
 * setter writes one property and returns the same object so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class AttributeDefault : Propertied
    {
      private static class Names
      {
        public const string AttributeDefault = "Default";
        public const string Path = "Path";
        public const string Value = "Value";
      }

      public string Path () { return Properties.String (Names.Path); }
      public AttributeDefault Path (string path) { Properties.String (Names.Path, path); return this; }

      public string Value () { return Properties.String (Names.Value); }
      public AttributeDefault Value (string value) { Properties.String (Names.Value, value); return this; }

      public AttributeDefault () : base (Names.AttributeDefault) { }
      public AttributeDefault (PropertyCollection properties) : base (properties) { }
      /// <summary>
      /// Passes Clone() of the source's property collection, not the source's collection itself, to
      /// the property-collection constructor.
      /// </summary>
      public AttributeDefault (AttributeDefault @default) : this(@default.Properties.Clone()) { }
    }
}
