/*
 * Turns PDF syntax into the COS objects of this namespace with one character of lookahead: each
 * parse step starts with its first character already in NextChar and leaves the character after
 * the item there. Subclasses supply the bytes through ReadChar and Position, from memory or from
 * the document's file, and NextChar must be set before the first item, as the byte array parser
 * does in its constructor and file readers do through SetPosition. ParseNextItem picks a routine
 * by that first character; arrays and dictionaries call it again for each member, and integers
 * look ahead for an "n g R" reference and rewind when none follows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// Reads PDF objects from a run of bytes. NextChar holds the character already read and not yet
  /// used; Position is the index of the next unread byte, so it is one past NextChar.
  /// </summary>
  public abstract class PdfParser
  {
    /// <summary>
    /// Not read here; the file parser reads its bytes through it.
    /// </summary>
    protected BaseDocument Document;
    protected bool ContentStream;

    /// <summary>
    /// -1 once the data is used up.
    /// </summary>
    public int NextChar { get; protected set; }

    public abstract long Position { get; set; }

    /// <summary>
    /// The next byte, or -1 at the end.
    /// </summary>
    protected abstract int ReadChar();

    /// <param name="ContentStream">In a content stream there are no "n 0 R" references to look for.</param>
    protected PdfParser(BaseDocument Document, bool ContentStream)
    {
      // No character is read here, so NextChar stays 0 until a subclass or SetPosition sets it.
      this.Document = Document;
      this.ContentStream = ContentStream;
    }

    /// <summary>
    /// Moves to the given byte and reads it into NextChar.
    /// </summary>
    public void SetPosition(long position)
    {
      Position = position;
      // Setting Position alone would leave NextChar holding the old character, so it is read here
      // to keep Position one past NextChar.
      NextChar = ReadChar();
    }

    private void skipWhiteSpace()
    {
      while (true)
      {
        if (PdfBase.IsWhiteSpace(NextChar))
        {
          NextChar = ReadChar();
        }
        else if (NextChar == '%')
        {
          // A comment runs to the line end; the CR or LF itself is left for the white-space branch
          // on the next pass.
          while (NextChar != '\n' && NextChar != '\r' && NextChar != -1)
            NextChar = ReadChar();
        }
        else
        {
          return;
        }
      }
    }

    /// <summary>
    /// The next object or keyword; PdfBase.Empty at the end of the data.
    /// </summary>
    public PdfBase ParseNextItem()
    {
      skipWhiteSpace();
      switch (NextChar)
      {
        // Empty, not a new PdfNull, so callers can tell the end of data from a parsed null.
        case -1:
          return PdfBase.Empty;
        case '/':
          return parseName();
        case '(':
          return parseLiteralString();
        case '[':
          return parseArray();
        case '<':
          // One '<' has been read: a second one opens a dictionary, anything else is the first
          // digit of a hex string.
          NextChar = ReadChar();
          if (NextChar == '<')
          {
            NextChar = ReadChar();
            return parseDictionary();
          }
          return parseHexString();
      }

      if (NextChar == '+' || NextChar == '-' || NextChar == '.' || (NextChar >= '0' && NextChar <= '9'))
        return parseNumber();

      var word = readToken();
      switch (word)
      {
        case "true": return new PdfBoolean(true);
        case "false": return new PdfBoolean(false);
        case "null": return new PdfNull();
      }
      // Nothing is read when NextChar is a delimiter that starts no item, such as ')', ']', '>' or
      // '{'.
      if (word.Length == 0)
        throw new ApplicationException("Invalid PDF data: unexpected '" + (char)NextChar + "'");
      return new PdfKeyword(word);
    }

    private string readToken()
    {
      var token = new StringBuilder();
      while (NextChar != -1 && !PdfBase.IsWhiteSpace(NextChar) && !PdfBase.IsDelimiter(NextChar))
      {
        token.Append((char)NextChar);
        NextChar = ReadChar();
      }
      return token.ToString();
    }

    private PdfBase parseName()
    {
      NextChar = ReadChar();
      var name = new StringBuilder("/");
      // Once text has been appended, each later part starts with the two hex digits after a '#':
      // "A#20B" becomes "/A B", and a part whose first two characters are not hex is appended
      // without its '#'.
      foreach (var part in readToken().Split('#'))
      {
        // "#xx" writes the character with that hex code.
        if (name.Length > 1 || part.Length == 0)
        {
          if (part.Length >= 2 && int.TryParse(part.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
          {
            name.Append((char)code).Append(part.Substring(2));
            continue;
          }
        }
        name.Append(part);
      }
      return new PdfName(name.ToString());
    }

    private PdfBase parseNumber()
    {
      var text = readToken();
      // A dot makes it a real, so "3." and ".5" are reals; an integer that int cannot hold, such
      // as 4000000000, throws from int.Parse.
      if (text.IndexOf('.') >= 0)
        return new PdfReal(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));

      var value = new PdfInteger(int.Parse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture));
      // Content streams hold no references, and a negative number is no object number, so both
      // skip the look-ahead.
      if (ContentStream || value.IntValue < 0)
        return value;

      // An integer may open a reference "n g R"; when it does not, go back to just after it.
      var savedPosition = Position;
      var savedChar = NextChar;
      skipWhiteSpace();
      if (NextChar >= '0' && NextChar <= '9')
      {
        var generation = readToken();
        skipWhiteSpace();
        if (int.TryParse(generation, out _) && NextChar == 'R')
        {
          NextChar = ReadChar();
          // The R must end its token, so "1 0 RG" is no reference; the generation is only checked
          // and then dropped.
          if (NextChar == -1 || PdfBase.IsWhiteSpace(NextChar) || PdfBase.IsDelimiter(NextChar))
            return new PdfReference(value.IntValue);
        }
      }
      // Position is one past NextChar, so restoring both returns to just after the integer: "12 0
      // obj" yields 12 here, 0 on the next call, then the obj keyword.
      Position = savedPosition;
      NextChar = savedChar;
      return value;
    }

    private PdfBase parseLiteralString()
    {
      var bytes = new List<byte>();
      // Unescaped parentheses must balance, so "(a(b)c)" gives a(b)c and only the last ')' closes
      // the string; at the end of data the bytes read so far are returned.
      var depth = 1;
      NextChar = ReadChar();
      while (NextChar != -1)
      {
        if (NextChar == '\\')
        {
          NextChar = ReadChar();
          switch (NextChar)
          {
            case 'n': bytes.Add((byte)'\n'); break;
            case 'r': bytes.Add((byte)'\r'); break;
            case 't': bytes.Add((byte)'\t'); break;
            case 'b': bytes.Add((byte)'\b'); break;
            case 'f': bytes.Add((byte)'\f'); break;
            // After a backslash, CR LF and a lone LF are dropped; after a lone CR the loop goes on
            // with the character already read, which is stored normally.
            case '\r':
              // A backslash before a line end continues the string on the next line.
              NextChar = ReadChar();
              if (NextChar != '\n')
                continue;
              break;
            case '\n':
              break;
            default:
              if (NextChar >= '0' && NextChar <= '7')
              {
                // Up to three octal digits make one byte: "\101" gives 65 and "\7a" gives 7 then
                // a; the digits are already consumed, hence continue.
                var code = 0;
                for (var digits = 0; digits < 3 && NextChar >= '0' && NextChar <= '7'; digits++)
                {
                  code = code * 8 + (NextChar - '0');
                  NextChar = ReadChar();
                }
                bytes.Add((byte)code);
                continue;
              }
              // Any other escaped character, such as \\, \( or \), is stored as itself and leaves
              // depth unchanged.
              bytes.Add((byte)NextChar);
              break;
          }
          NextChar = ReadChar();
          continue;
        }

        if (NextChar == '(')
          depth++;
        else if (NextChar == ')' && --depth == 0)
        {
          NextChar = ReadChar();
          break;
        }
        bytes.Add((byte)NextChar);
        NextChar = ReadChar();
      }
      return new PdfString(bytes.ToArray());
    }

    private PdfBase parseHexString()
    {
      var hex = new StringBuilder();
      while (NextChar != '>' && NextChar != -1)
      {
        if (!PdfBase.IsWhiteSpace(NextChar))
          hex.Append((char)NextChar);
        NextChar = ReadChar();
      }
      NextChar = ReadChar();
      // An odd digit count gets a trailing 0, so <ABC> gives the bytes AB and C0; a non-hex
      // character throws from byte.Parse.
      if (hex.Length % 2 == 1)
        hex.Append('0');
      var bytes = new byte[hex.Length / 2];
      for (var i = 0; i < bytes.Length; i++)
        bytes[i] = byte.Parse(hex.ToString(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      return new PdfString(bytes);
    }

    private PdfBase parseArray()
    {
      var array = new PdfArray();
      NextChar = ReadChar();
      while (true)
      {
        skipWhiteSpace();
        if (NextChar == ']')
        {
          NextChar = ReadChar();
          return array;
        }
        // At the end of data ParseNextItem would keep returning Empty, so this check ends the
        // loop.
        if (NextChar == -1)
          throw new ApplicationException("Invalid PDF data: array not closed");
        array.Add(ParseNextItem());
      }
    }

    private PdfBase parseDictionary()
    {
      var dictionary = new PdfDictionary();
      while (true)
      {
        skipWhiteSpace();
        // Entered after "<<"; a single '>' not followed by another is an error.
        if (NextChar == '>')
        {
          NextChar = ReadChar();
          if (NextChar != '>')
            throw new ApplicationException("Invalid PDF data: dictionary not closed with '>>'");
          NextChar = ReadChar();
          return dictionary;
        }
        // At the end of data ParseNextItem returns Empty, which is no name, so an unclosed
        // dictionary throws here.
        if (!(ParseNextItem() is PdfName key))
          throw new ApplicationException("Invalid PDF data: dictionary key is not a name");
        // A repeated key replaces the earlier value, keeping its first place in the list.
        dictionary.AddKeyValue(key.NameValue, ParseNextItem());
      }
    }
  }
}
