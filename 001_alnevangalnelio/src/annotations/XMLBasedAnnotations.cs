using System.Xml.Linq;
using alnevan.galnelio.file;

namespace alnevan.galnelio.annotations
{
    /// <summary>
    /// Markup kept as the XML it was read from, for sources that are not loaded into annotation objects.
    /// </summary>
    public class XMLBasedAnnotations : IMarkupBase
    {
        public XElement Markup { get; }

        public XMLBasedAnnotations(XElement markup)
        {
            Markup = markup;
        }

        public virtual FileMarkupSource SourceValue => FileMarkupSource.Default;

        public string Definition => Markup.ToString();
    }
}
