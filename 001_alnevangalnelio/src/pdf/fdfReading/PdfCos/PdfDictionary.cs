using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// A parsed PDF dictionary. Keys keep their leading '/'; adding a key again replaces its value.
  /// </summary>
  public class PdfDictionary : PdfBase
  {
    public List<PdfKeyValue> KeyValueArray { get; } = new List<PdfKeyValue>();

    public int Count => KeyValueArray.Count;

    public PdfDictionary ToDictionary => this;

    /// <summary>
    /// The value of the key, which may be given with or without its '/'; null when absent.
    /// </summary>
    public PdfBase this[string key]
    {
      get
      {
        var value = FindValue(key.StartsWith("/") ? key : "/" + key);
        return value == Empty ? null : value;
      }
    }

    /// <summary>
    /// The value of the key, or PdfBase.Empty when absent.
    /// </summary>
    public PdfBase FindValue(string key)
    {
      return KeyValueArray.FirstOrDefault(kv => kv.Key == key)?.Value ?? Empty;
    }

    public void AddKeyValue(string key, PdfBase value)
    {
      var existing = KeyValueArray.FirstOrDefault(kv => kv.Key == key);
      if (existing != null)
        existing.Value = value;
      else
        KeyValueArray.Add(new PdfKeyValue(key, value));
    }

    public void AddName(string key, string name)
    {
      AddKeyValue(key, new PdfName(name));
    }

    public void AddDictionary(string key, PdfDictionary dictionary)
    {
      AddKeyValue(key, dictionary);
    }

    public override string ToString()
    {
      var text = new StringBuilder("<<");
      foreach (var kv in KeyValueArray)
        text.Append(kv.Key).Append(' ').Append(kv.Value);
      return text.Append(">>").ToString();
    }

    public override string TypeToString() => "Dictionary";
  }
}
