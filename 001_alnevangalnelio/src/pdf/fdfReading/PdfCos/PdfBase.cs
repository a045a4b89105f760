namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Base of the PDF objects the FDF reader parses (COS objects).
  /// </summary>
  public abstract class PdfBase
  {
    /// <summary>
    /// Returned by lookups that find nothing, so callers can compare with it instead of null.
    /// </summary>
    public static readonly PdfBase Empty = new PdfNull();

    /// <summary>
    /// PDF white space: NUL, tab, line feed, form feed, carriage return and space.
    /// </summary>
    public static bool IsWhiteSpace(int ch)
    {
      return ch == 0 || ch == '\t' || ch == '\n' || ch == '\f' || ch == '\r' || ch == ' ';
    }

    /// <summary>
    /// The characters that end a name, number or keyword besides white space.
    /// </summary>
    public static bool IsDelimiter(int ch)
    {
      return ch == '(' || ch == ')' || ch == '<' || ch == '>' || ch == '[' || ch == ']' || ch == '{' || ch == '}' || ch == '/' || ch == '%';
    }

    public virtual KeyWord ToKeyWord => KeyWord.Undefined;

    /// <summary>
    /// The name with its leading '/', or null when this is not a name.
    /// </summary>
    public virtual string ToName => null;

    public bool IsDictionary => this is PdfDictionary;

    public abstract string TypeToString();
  }
}
