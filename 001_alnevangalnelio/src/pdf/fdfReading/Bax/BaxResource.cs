/*
 * Gives a global resource its id, taken from an ID element or else an Id element, and decodes it
 * the same way as the raw data.
 */
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    internal class BaxResource : BaxObject
    {
        private string _decodedId;
        public BaxResource(XElement baxResource) : base(baxResource)
        {
        }
        public override string Id
        {
            get
            {
                // Cached after the first read. When neither element has text, the cached value is
                // an empty string, so later reads do not search again.
                if (_decodedId == null)
                {
                    var raw = this.BaxXML.Element(Names.ID)?.Value ?? this.BaxXML.Element(Names.Id)?.Value;
                    if (!string.IsNullOrEmpty(raw))
                    {
                        _decodedId = RawEncoding.DecodeRaw(raw);
                    }
                    else
                    {
                        _decodedId = string.Empty;
                    }
                }
                return _decodedId;
            }
        }
        public static class Names
        {
            public const string ID = "ID";
            public const string Id = "Id";
        }
    }
}
