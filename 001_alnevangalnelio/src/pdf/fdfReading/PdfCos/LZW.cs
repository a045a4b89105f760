using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
  /// <summary>
  /// LZW (Lempel-Ziv-Welch) Decoder.
  /// </summary>
  public static class LZW
  {
    /// <summary>
    /// Decode an LZW encoded byte array to its decoded format.
    /// </summary>
    /// <param name="ReadBuffer">Byte buffer that contains LZW encoded data.</param>
    /// <returns>Byte buffer that contains decoded LZW data.</returns>
    public static byte[] Decode(byte[] ReadBuffer)
    {
      // 4096 entries is the 12-bit limit. Once full, no entries are added but decoding goes on.
      byte[][] stringTable = new byte[4096][];
      List<byte> writeBuffer;
      int bufferPosition;
      int tabledata;
      int datalength;
      int nextEntry;
      int oldCode;
      int bitspercode;
      int nextbits;
      int code;

      // Initialize pseudo-codes that represent characters 0 to 255
      for (int i = 0; i < 256; i++)
      {
        stringTable[i] = new byte[] { (byte)i };
      }

      writeBuffer = new List<byte>();
      bufferPosition = 0;
      tabledata = 0;
      datalength = 0;
      // Codes 256 (clear) and 257 (end of data) are reserved, so new strings start at 258.
      nextEntry = 258;       // Next available element in string table
      bitspercode = 9;       // Changes as string table grows, starts at 9 because highest code is 511 right now
      nextbits = 511;        // Ceiling, all bits on
      oldCode = -1;          // Stores previous code

      while (true)
      {
        //Get more bits when needed.
        while (datalength <= 16 && bufferPosition < ReadBuffer.Length)
        {
          tabledata = (tabledata << 8) | ReadBuffer[bufferPosition++];
          datalength += 8;
        }

        // Leftover bits shorter than one code are dropped, so input without an end-of-data code
        // still decodes.
        if (datalength < bitspercode)
          break;       // Not enough data left to form a code

        //Which bits to keep.
        code = (tabledata >> (datalength - bitspercode)) & nextbits;
        datalength -= bitspercode;

        if (code == 257)
          break;       // 257 is the end of the data stream

        if (code == 256)
        {  // 256 is the clear code
          nextEntry = 258;    // Reset the string table
          bitspercode = 9;    // Reset the bits per code to nine
          nextbits = 511;     // Reset the code ceiling
          oldCode = -1;       // Reset the old code
        }
        else
        {
          byte[] oldString;
          if (code < nextEntry)
          {
            //In table, add string
            oldString = stringTable[code];
            if (oldCode >= 0 && nextEntry < stringTable.Length)
            {
              stringTable[nextEntry++] = BuildString(stringTable[oldCode], oldString[0]);
            }
          }
          else if (code == nextEntry && oldCode >= 0)
          {
            oldString = stringTable[oldCode];
            oldString = BuildString(oldString, oldString[0]); //Old string + first char
            if (nextEntry < stringTable.Length)
            {
              stringTable[nextEntry++] = oldString;
            }
          }
          else
          {
            // Codes above the next entry, or a first code past the table, throw.
            throw new ApplicationException("LZWDecode: Code error");
          }

          writeBuffer.AddRange(oldString);  //Add to write buffer
          oldCode = code;                   //prepare next step

          // When nextEntry reaches 511, codes become 10 bits with mask 1023. The width tops out at
          // 12 bits.
          switch (nextEntry)
          {
            //Refine bitsize per code.
            case 511:      // String table can now contain 512 entries
            case 1023:     // ... so the codes can now be 10 bits
            case 2047:     // ... so the codes can now be 11 bits
              bitspercode++;        // Move up to the next bit level
              nextbits = (nextbits << 1) + 1;  // Add more bits to the ceiling
              break;
          }
        }
      }
      return writeBuffer.ToArray();
    }

    /// <summary>
    /// Build string for LZW .
    /// </summary>
    /// <param name="OldString">Old string.</param>
    /// <param name="AddedByte">Added byte.</param>
    /// <returns>Combined byte array.</returns>
    private static byte[] BuildString(byte[] OldString, byte AddedByte)
    {
      int addIndex = OldString.Length;
      byte[] newString = new byte[addIndex + 1];
      Array.Copy(OldString, 0, newString, 0, addIndex);
      newString[addIndex] = AddedByte;
      return newString;
    }
  }
}
