/*
 * Describes how thumbnails are laid out, as a property-backed object with fluent setters. Enum
 * options are stored as their member names and parsed back with a fallback value. The two Field
 * settings are kept both as stored sub-collections and as cached Field wrappers, which
 * onPropertiesSet rebuilds from the stored properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.log
{
    [Bindable(true)]
    public class ThumbnailLayout : Propertied
    {
        /// <summary>
        /// Cached wrappers returned by FileField() and ToolTipField(). Only the matching setters
        /// and onPropertiesSet assign them, so they reflect whichever of those last wrote.
        /// </summary>
        protected Field _fileField;
        protected Field _toolTipField;

        [Bindable(true)]
        public bool AllowCaching() { return Properties.BoolOrDefault("AllowCaching", false).Value; }
        public ThumbnailLayout AllowCaching(bool allowCaching) { Properties.Bool("AllowCaching", allowCaching); return this; }

        /// <summary>
        /// Parses the stored string with Flat as the fallback. The setter below stores the enum's
        /// member name, so ThumbnailDisplayMode.Flat is written as "Flat".
        /// </summary>
        [Bindable(true)]
        public ThumbnailDisplayMode DisplayMode() { return EnumHelper<ThumbnailDisplayMode>.Parse(Properties.String("DisplayMode"), ThumbnailDisplayMode.Flat); }
        public ThumbnailLayout DisplayMode(ThumbnailDisplayMode displayMode) { Properties.String("DisplayMode", displayMode.ToString()); return this; }

        [Bindable(true)]
        public Field FileField() { return _fileField; }
        /// <summary>
        /// Updates the cached wrapper and the stored "FileField" sub-collection together, so the
        /// getter and the saved properties agree; a null argument passes null to both.
        /// </summary>
        public ThumbnailLayout FileField(Field fileField)
        {
            _fileField = fileField;
            Properties.Properties("FileField", fileField?.Properties);
            return this;
        }

        [Bindable(false)]
        public string FilePath() { return Properties.String("FilePath"); }
        public ThumbnailLayout FilePath(string filePath) { Properties.String("FilePath", filePath); return this; }

        /// <summary>
        /// Size falls back to Small and Stretch falls back to Uniform, using the same
        /// parse-with-default pattern as DisplayMode.
        /// </summary>
        [Bindable(true)]
        public ThumbnailSize Size() { return EnumHelper<ThumbnailSize>.Parse(Properties.String("Size"), ThumbnailSize.Small); }
        public ThumbnailLayout Size(ThumbnailSize size) { Properties.String("Size", size.ToString()); return this; }

        [Bindable(true)]
        public ThumbnailStretch Stretch() { return EnumHelper<ThumbnailStretch>.Parse(Properties.String("Stretch"), ThumbnailStretch.Uniform); }
        public ThumbnailLayout Stretch(ThumbnailStretch stretch) { Properties.String("Stretch", stretch.ToString()); return this; }

        [Bindable(true)]
        public Field ToolTipField() { return _toolTipField; }
        public ThumbnailLayout ToolTipField(Field toolTipField)
        {
            _toolTipField = toolTipField;
            Properties.Properties("ToolTipField", toolTipField?.Properties);
            return this;
        }

        [Bindable(false)]
        public string ToolTipPath() { return Properties.String("ToolTipPath"); }
        public ThumbnailLayout ToolTipPath(string toolTipPath) { Properties.String("ToolTipPath", toolTipPath); return this; }

        public ThumbnailLayout() : base("ThumbnailLayout")
        {
        }
        public ThumbnailLayout(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds each cached Field from its stored sub-collection. A missing sub-collection
        /// leaves the existing cached value unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var fileFieldProperties = Properties.Properties("FileField");
            if (fileFieldProperties != null)
                _fileField = new Field(fileFieldProperties);

            var toolTipFieldProperties = Properties.Properties("ToolTipField");
            if (toolTipFieldProperties != null)
                _toolTipField = new Field(toolTipFieldProperties);
        }
    }
}
