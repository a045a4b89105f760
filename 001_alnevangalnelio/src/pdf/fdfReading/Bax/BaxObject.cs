/*
 * Serves as the base for XML-wrapped BAX entries: it holds the element and lazily decodes the
 * element's hex Raw child into text. GetRawObject parses the same Raw bytes into a PdfBase. When a
 * stream keyword follows the object, it also splits the text from the stream bytes. That split
 * rewrites the cached RawData, so reading RawData before or after GetRawObject gives different
 * text; FDFWriter calls GetRawObject first.
 */
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    abstract class BaxObject
    {
        private string _decodedRaw;
        public BaxObject(XElement element)
        {
            this.BaxXML = element;
        }
        public XElement BaxXML { get; }
        /// <summary>
        /// Decoded once through RawEncoding.DecodeRaw and cached. A missing or empty Raw element
        /// caches an empty string.
        /// </summary>
        public string RawData
        {
            get
            {
                if (_decodedRaw == null)
                {
                    var raw = this.BaxXML.Element(BaseNames.Raw)?.Value;
                    if (!string.IsNullOrEmpty(raw))
                    {
                        _decodedRaw = RawEncoding.DecodeRaw(raw);
                    }
                    else
                    {
                        _decodedRaw = string.Empty;
                    }
                }

                return _decodedRaw;
            }
        }
        public abstract string Id { get; }
        public byte[] Stream { get; set; }
        /// <summary>
        /// Returns null when there is no Raw text; otherwise it returns the first parsed item. If
        /// the parser stopped before the end and the next token is the stream keyword, the parser
        /// position is moved back 7 and compared with a backward search for "stream" in RawData. On
        /// a match, RawData is cut to the text before that position, and Stream gets every decoded
        /// byte from there on, the keyword included.
        /// </summary>
        public PdfBase GetRawObject()
        {
            var raw = this.BaxXML.Element(BaseNames.Raw)?.Value;
            if (!string.IsNullOrEmpty(raw))
            {
                var rawBytes = RawEncoding.FromHex(raw);
                var flateDecode = PdfIndirectObject.FlateDecode(rawBytes);

                PdfByteArrayParser pdfParser = new PdfByteArrayParser(null, flateDecode, false);
                PdfBase parseCosObjectFromPool = pdfParser.ParseNextItem();
                if (pdfParser.NextChar != -1)
                {
                    var obj = pdfParser.ParseNextItem();
                    if (obj.ToKeyWord == alnevan.galnelio.pdf.fdfReading.PdfCos.KeyWord.Stream)
                    {
                        pdfParser.Position -= 7;
                        var position = this.RawData.LastIndexOf("stream");
                        position = this.RawData.LastIndexOf("stream", position);
                        if (pdfParser.Position == position)
                        {
                            _decodedRaw = this.RawData.Substring(0, position);
                            var value = new byte[flateDecode.Length - pdfParser.Position];
                            System.Array.Copy(flateDecode, pdfParser.Position, value, 0, value.Length);
                            this.Stream = value;
                        }
                    }   
                }
                return parseCosObjectFromPool;
            }
            return null;
        }

        public static class BaseNames
        {
            public const string Raw = "Raw";
        }
    }
}
