using System;
using System.Collections.Generic;
using System.IO;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A PDF or FDF file being read: its reader and parser, the objects found in it and its trailer.
  /// </summary>
  public abstract class BaseDocument : IDisposable
  {
    public string FileName { get; set; }
    public BinaryReader PdfBinaryReader { get; set; }
    public PdfFileParser ParseFile { get; set; }

    /// <summary>
    /// Offset of the header's first character.
    /// </summary>
    public long StartPosition { get; set; }

    /// <summary>
    /// Indexed by object number; numbers not in the file hold null.
    /// </summary>
    public List<PdfIndirectObject> ObjectArray { get; set; }
    public PdfDictionary TrailerDict { get; set; }

    public void SetFilePosition(long position)
    {
      ParseFile.SetPosition(position);
    }

    public abstract void Dispose();
  }
}
