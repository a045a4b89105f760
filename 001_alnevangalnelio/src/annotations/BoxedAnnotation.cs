/*
 * Extends the base annotation with a box given by two corner points, a page rotation, a box id and
 * an integer color, each stored as a property under its own key. Coordinates, rotation and color
 * read as zero when absent. CreateBoxedAnnotation builds a node named Box and, unlike
 * BaseAnnotation.CreateAnnotation, marks it Closed.
 */
using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations {
  public class BoxedAnnotation : BaseAnnotation {

    #region Nested Type: Names

    /// <summary>
    /// new hides BaseAnnotation.Names, so the base keys must be reached through
    /// BaseAnnotation.Names; the node name here is "Box".
    /// </summary>
    public static new class Names {
      public const string BoxedAnnotation = "Box";
      public const string BoxX1 = "BoxX1";
      public const string BoxY1 = "BoxY1";
      public const string BoxX2 = "BoxX2";
      public const string BoxY2 = "BoxY2";
      public const string PageRotation = "PageRotation";
      public const string BoxId = "BoxId";
      public const string BoxColor = "BoxColor";
    }

    #endregion

    public BoxedAnnotation() : base(Names.BoxedAnnotation) { }
    public BoxedAnnotation(string name) : base(name) { }
    public BoxedAnnotation(PropertyCollection properties) : base(properties) { }

    public double BoxX1() {
      // An absent coordinate reads as 0.0, and the same holds for the other three corner values.
      return Properties.DoubleOrDefault(Names.BoxX1) ?? 0.0;
    }

    public BoxedAnnotation BoxX1(double x) {
      Properties.Double(Names.BoxX1, x);
      return this;
    }

    public double BoxY1() {
      return Properties.DoubleOrDefault(Names.BoxY1) ?? 0.0;
    }

    public BoxedAnnotation BoxY1(double y) {
      Properties.Double(Names.BoxY1, y);
      return this;
    }

    public double BoxY2() {
      return Properties.DoubleOrDefault(Names.BoxY2) ?? 0.0;
    }

    public BoxedAnnotation BoxY2(double y2) {
      Properties.Double(Names.BoxY2, y2);
      return this;
    }

    public double BoxX2() {
      return Properties.DoubleOrDefault(Names.BoxX2) ?? 0.0;
    }

    public BoxedAnnotation BoxX2(double x2) {
      Properties.Double(Names.BoxX2, x2);
      return this;
    }

    public int PageRotation() {
      // Read back as an int and 0 when absent, although the setter stores it through Double.
      return Properties.IntOrDefault(Names.PageRotation) ?? 0;
    }

    public BoxedAnnotation PageRotation(int rotation) {
      Properties.Double(Names.PageRotation, rotation);
      return this;
    }

    public string BoxId() {
      return Properties.String(Names.BoxId);
    }

    public BoxedAnnotation BoxId(string boxId) {
      Properties.String(Names.BoxId, boxId);
      return this;
    }

    public int BoxColor() {
      // An absent color reads as 0.
      return Properties.IntOrDefault(Names.BoxColor) ?? 0;
    }

    public BoxedAnnotation BoxColor(int boxColor) {
      Properties.Int(Names.BoxColor, boxColor);
      return this;
    }

    public static BoxedAnnotation CreateBoxedAnnotation(string uniqueId, string type, DateTime dateTime) {
      // The node is always named Box, and type is kept only as a property. The Closed status means
      // CleanClosedAnnotations, which removes any status other than Open, drops these boxes.
      var obj = new BoxedAnnotation(BoxedAnnotation.Names.BoxedAnnotation);
      obj.Id(uniqueId);
      obj.Type(type);
      obj.Created(dateTime);
      obj.Status(AnnotationStatus.Closed);
      return obj;
    }
  }
}
