/*
 * Presents a property collection as a domain's font configuration. The default font family and
 * size are stored as plain string properties. The lists of font families and font sizes live as
 * nested property collections, wrapped by cached FontFamilyInfoCollection and
 * FontSizeInfoCollection objects. Setters return this, so calls can be chained. When a whole
 * property collection is assigned, onPropertiesSet rebuilds both cached wrappers from the nested
 * entries, which keeps the wrappers and the underlying properties in step.
 */
using System;
using alnevan.galnelio.font;
using alnevan.galnelio.property;

namespace alnevan.galnelio.domain
{
    public class DomainFontData : Propertied
    {
        /// <summary>
        /// Passes the name DomainFontData to the base. The other constructor adopts an existing
        /// collection instead.
        /// </summary>
        public DomainFontData() : base("DomainFontData")
        {
            
        }

        public DomainFontData(PropertyCollection properties) : base(properties)
        {
            
        }

        public string DefaultFontFamily()
        {
            return Properties.String("DefaultFontFamily");
        }

        public DomainFontData DefaultFontFamily(string defaultFontFamily)
        {
            Properties.String("DefaultFontFamily", defaultFontFamily);
            return this;
        }

        public string DefaultFontSize()
        {
            return Properties.String("DefaultFontSize");
        }

        public DomainFontData DefaultFontSize(string defaultFontSize)
        {
            Properties.String("DefaultFontSize", defaultFontSize);
            return this;
        }

        public FontFamilyInfoCollection FontFamilies()
        {
            // On the first read, when no list was set or loaded, this creates an empty wrapper
            // named FontFamilies. Later calls return that same instance.
            if (_fontFamilies == null)
            {
                _fontFamilies = new FontFamilyInfoCollection("FontFamilies");
            }
            return _fontFamilies;
        }

        public DomainFontData FontFamilies(FontFamilyInfoCollection fontFamilies)
        {
            _fontFamilies = fontFamilies;
            // Keeps the stored properties in line with the cached wrapper. Passing null clears the
            // cache and passes null for the FontFamilies entry.
            Properties.Properties("FontFamilies", fontFamilies != null ? fontFamilies.Properties : null );
            return this;
        }

        public FontSizeInfoCollection FontSizes()
        {
            // Follows the same lazy pattern as FontFamilies, under the name FontSizes.
            if (_fontSizes == null)
            {
                _fontSizes = new FontSizeInfoCollection("FontSizes");
            }
            return _fontSizes;
        }

        public DomainFontData FontSizes(FontSizeInfoCollection fontSizes)
        {
            _fontSizes = fontSizes;
            Properties.Properties("FontSizes", fontSizes != null ? fontSizes.Properties : null);
            return this;
        }

        /// <summary>
        /// Rebuild the cached wrappers from the new properties; if a list is absent, the previous
        /// cached value is cleared.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var properties = Properties.Properties("FontFamilies");
            _fontFamilies = null;
            if (properties != null)
            {
                _fontFamilies = new FontFamilyInfoCollection(properties);
            }
            properties = Properties.Properties("FontSizes");
            _fontSizes = null;
            if (properties != null)
            {
                _fontSizes = new FontSizeInfoCollection(properties);
            }
        }

        protected FontFamilyInfoCollection _fontFamilies;
        protected FontSizeInfoCollection _fontSizes;


        private static class Names
        {
            public const string DomainFontData = "DomainFontData";
            public const string DefaultFontFamily = "DefaultFontFamily";
            public const string DefaultFontSize = "DefaultFontSize";
            public const string FontFamilies = "FontFamilies";
            public const string FontSizes = "FontSizes";

        }
    }
}
