/*
 * Wraps a property collection named "Deactivate" that stores a Path string and the two flags
 * WithParent and WhenRemoved. Setters return the same object for chaining, and the copy
 * constructor passes Clone() of the source's properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class Deactivate : Propertied
    {
      private static class Names
      {
        public const string Deactivate = "Deactivate";
        public const string Path = "Path";
        public const string WithParent = "WithParent";
        public const string WhenRemoved = "WhenRemoved";
      }

      public string Path () { return Properties.String (Names.Path); }
      public Deactivate Path (string path) { Properties.String (Names.Path, path); return this; }

      public bool WithParent () { return Properties.Bool (Names.WithParent); }
      public Deactivate WithParent (bool withParent) { Properties.Bool (Names.WithParent, withParent); return this; }

       public bool WhenRemoved () { return Properties.Bool (Names.WhenRemoved); }
      /// <summary>
      /// The argument, though named withParent, is stored under WhenRemoved, not under WithParent.
      /// </summary>
      public Deactivate WhenRemoved (bool withParent) { Properties.Bool (Names.WhenRemoved, withParent); return this; }


      public Deactivate () : base (Names.Deactivate) { }
      public Deactivate (PropertyCollection properties) : base (properties) { }
      public Deactivate (Deactivate deactivate) : this(deactivate.Properties.Clone()) { }
    }
}
