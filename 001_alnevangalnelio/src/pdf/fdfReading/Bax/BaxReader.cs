/*
 * Reads a BAX XML document page by page. Init loads the whole XML once, keeps the Page elements,
 * and indexes every Resource under GlobalResources by its decoded id. Until Init runs, HasNextPage
 * returns false and Resources is null. Each HasNextPage call that returns true moves to the next
 * page; the page properties and GetNextAnnotation read from that current page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    internal class BaxReader : IDisposable
    {
        StreamReader _reader;
        bool _isInitialized;
        List<XElement> _pages;
        int _pageIndex;
        XElement _currentPage;
        public BaxReader(FileStream stream)
        {
            _reader = new StreamReader(stream);
        }

        public BaxReader(Stream data)
        {
            // The stream is rewound before reading, so it has to support seeking; the FileStream
            // overload does not rewind.
            data.Position = 0;
            _reader = new StreamReader(data);
        }

        public void Init()
        {
            if (!_isInitialized)
            {
                _isInitialized = true;
                var root = XElement.Load(_reader);
                var globalResources = root.Elements("GlobalResources");
                _pages = root.Elements("Page").ToList();
                Resources = new Dictionary<string, BaxResource>();
                foreach (var resource in globalResources.Descendants("Resource"))
                {
                    BaxResource baxResource = new BaxResource(resource);
                    var id = baxResource.Id;
                    // A later resource with the same id replaces the earlier one.
                    Resources[id] = baxResource;
                }

            }
        }

        public Dictionary<string, BaxResource> Resources { get; private set; }

        public bool HasNextPage()
        {
            if (_isInitialized && _pageIndex < _pages.Count)
            {
                _currentPage = _pages[_pageIndex];
                _pageIndex++;
                return true;
            }
            _currentPage = null;
            return false;


        }
        /// <summary>
        /// Each page value is the raw XML text. It is "-1" when there is no current page or when
        /// the attribute or element is missing.
        /// </summary>
        public string CurrentPageIndex => _currentPage?.Attribute("Index")?.Value ?? "-1";
        public string CurrentPageLabel => _currentPage?.Element("Label")?.Value ?? "-1";
        public string CurrentPageWidth => _currentPage?.Element("Width")?.Value ?? "-1";
        public string CurrentPageHeight => _currentPage?.Element("Height")?.Value ?? "-1";


        /// <summary>
        /// Lazily yields a new BaxAnnotation for each direct Annotation child of the current page.
        /// The current page is read when enumeration starts, not when this method is called.
        /// </summary>
        public IEnumerable<BaxAnnotation> GetNextAnnotation()
        {
            if (_currentPage != null)
            {
                var annotationSource = _currentPage.Elements("Annotation");

                foreach (var ann in annotationSource)
                {
                    yield return new BaxAnnotation(ann);
                }
            }
        }

        /// <summary>
        /// Closing the StreamReader also closes the stream it wraps.
        /// </summary>
        public void Dispose()
        {
            _reader?.Close();
            _reader?.Dispose();
        }


    }
}
