using System;
using System.Collections.Generic;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Items holds a copy of the constructor arguments. ArrayItems returns a new snapshot, so change
  /// items through Items.
  /// </summary>
  public class PdfArray : PdfBase
  {
    public List<PdfBase> Items;

    /// <summary>
    /// New PdfArray with the given items.
    /// </summary>
    public PdfArray(params PdfBase[] ArrayItems)
    {
      Items = new List<PdfBase>(ArrayItems);
    }

    public void Add(PdfBase Obj)
    {
      Items.Add(Obj);
    }

    /// <summary>
    /// array item list.
    /// </summary>
    public PdfBase[] ArrayItems { get { return Items.ToArray(); } }

    public override string TypeToString() => "Array";
  }
}
