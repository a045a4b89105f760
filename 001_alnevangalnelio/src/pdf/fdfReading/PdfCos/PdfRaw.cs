/*
 * Defines PDF value types derived from PdfBase, each reporting a type name through TypeToString.
 * Raw data is returned verbatim and reals are formatted as compact numbers. Strings are held as
 * bytes, stored either one byte per character or as UTF-16 big-endian behind an FE FF marker.
 */
using System;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
    public class PdfRawData : PdfBase
    {
        /// <summary>
        /// Returned unchanged by ToString, with no escaping.
        /// </summary>
        public string RawDataValue;

        public PdfRawData(string RawDataValue)
        {
            this.RawDataValue = RawDataValue;
        }

        public override string ToString()
        {
            return RawDataValue;
        }
        public override string TypeToString()
        {
            return "RawData";
        }
    }

    public class PdfReal : PdfBase
    {
        public double RealValue;

        public PdfReal(double RealValue)
        {
            this.RealValue = RealValue;
        }

        /// <summary>
        /// Magnitudes under 0.0001 print as "0", so 0.00005 gives "0". Other values are narrowed to
        /// float before "G" formatting with the NumFormatInfo.PeriodDecSep provider, which drops
        /// digits beyond float precision.
        /// </summary>
        public override string ToString()
        {
            if (Math.Abs(RealValue) < .0001)
                return "0";
            else
                return ((float)RealValue).ToString("G", NumFormatInfo.PeriodDecSep);
        }

        public override string TypeToString()
        {
            return "Real";
        }
    }

    public class PdfString : PdfBase
    {
        public byte[] StrValue;

        public PdfString(byte[] StrValue)
        {
            this.StrValue = StrValue;
        }

        /// <summary>
        /// Uses one byte per character when every char is at most 255. Otherwise it writes the FE
        /// FF marker and then each char as two big-endian bytes, so "€" becomes FE FF 20 AC, for a
        /// length of 2n+2.
        /// </summary>
        public PdfString(string CSharpStr)
        {
            bool WideChars = false;
            foreach (char ch in CSharpStr)
            {
                if (ch > 255)
                {
                    WideChars = true;
                    break;
                }
            }


            if (!WideChars)
            {
                StrValue = new byte[CSharpStr.Length];
                int k = 0;
                foreach (char ch in CSharpStr)
                    StrValue[k++] = (byte)ch;
            }
            else
            {
                StrValue = new byte[2 * CSharpStr.Length + 2];
                StrValue[0] = 0xfe; StrValue[1] = 0xff;
                int k = 2;
                foreach (char ch in CSharpStr)
                {
                    StrValue[k++] = (byte)(ch >> 8);
                    StrValue[k++] = (byte)ch;
                }
            }
        }

        public string ToUnicode()
        {
            if (StrValue == null)
                return String.Empty;
            else if (StrValue.Length >= 2 && StrValue[0] == 0xfe && StrValue[1] == 0xff)
            {
                // Length/2 chars are decoded pair by pair, and the first one, the FE FF marker, is
                // then skipped. An odd trailing byte is ignored, so FE FF 00 41 gives "A".
                char[] ret = new char[StrValue.Length / 2];
                for (int k = 0; k < ret.Length; ++k)
                    ret[k] = (char)((StrValue[2 * k] << 8) | StrValue[2 * k + 1]);
                return new string(ret, 1, ret.Length - 1);
            }
            else
            {
                //Hm, assume the default is pdfocDocEncoding
                char[] ret = new char[StrValue.Length];
                for (int k = 0; k < StrValue.Length; ++k)
                    ret[k] = (char)StrValue[k];
                return new string(ret);
            }
        }
        public override string TypeToString()
        {
            return "PDFString";
        }
    }
}
