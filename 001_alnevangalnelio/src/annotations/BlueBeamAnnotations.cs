/*
 * Loads XML-based annotations from an XElement and reports BlueBeam as their markup source.
 */
using System.Xml.Linq;
using alnevan.galnelio.file;

namespace alnevan.galnelio.annotations {
  public class BlueBeamAnnotations: XMLBasedAnnotations {
    public BlueBeamAnnotations(XElement markup) : base(markup) { }
    public override FileMarkupSource SourceValue => FileMarkupSource.BlueBeam;
  }
}
