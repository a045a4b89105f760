/*
 * Holds viewer-side markup details: an optional AlnevanAnnotations child, an optional
 * PinAnnotationDetails child and a MarkupSource value, all stored in the property collection. Each
 * setter updates both the cached wrapper field and the matching child node. When the object is
 * loaded from existing properties, onPropertiesSet rebuilds the wrappers from the child nodes, so
 * the getters return null when a child is absent.
 */
using System;
using alnevan.galnelio.file;
using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    public class AlnevanAnnotationsViewerInfo : Propertied
    {
        static class Names
        {
            public const string AlnevanAnnotationsViewerInfo = "AlnevanAnnotationsViewerInfo";
            public const string AlnevanAnnotations = "AlnevanAnnotations";
            public const string PinDetails = "PinAnnotationDetails";
            public const string Id = "Id";
            public const string MarkupSource = "MarkupSource";
        }

        AlnevanAnnotations _annotations;
        PinDetailsCollection _pinDetails;

        public AlnevanAnnotations Annotations()
        {
            return _annotations;
        }

        /// <summary>
        /// Passing null clears the cached field and hands a null collection to the named child
        /// slot; the getter returns whatever was cached last.
        /// </summary>
        public AlnevanAnnotationsViewerInfo Annotations(AlnevanAnnotations annotations)
        {
            _annotations = annotations;
            Properties.Properties(Names.AlnevanAnnotations, annotations?.Properties);
            return this;
        }

        public PinDetailsCollection PinDetails()
        {
            return _pinDetails;
        }

        public AlnevanAnnotationsViewerInfo PinDetails(PinDetailsCollection pinDetails)
        {
            _pinDetails = pinDetails;
            Properties.Properties(Names.PinDetails, pinDetails?.Properties);
            return this;
        }

        public AlnevanAnnotationsViewerInfo() : base(Names.AlnevanAnnotationsViewerInfo)
        {

        }

        public AlnevanAnnotationsViewerInfo(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Returns FileMarkupSource.Default when no source has been stored.
        /// </summary>
        public FileMarkupSource MarkupSource()
        {
            return Properties.EnumOrDefault(Names.MarkupSource, FileMarkupSource.Default);
        }

        public AlnevanAnnotationsViewerInfo MarkupSource(FileMarkupSource source)
        {
            Properties.Enum(Names.MarkupSource, source);

            return this;
        }

        /// <summary>
        /// Only children that exist replace the cached wrappers; a missing child leaves its field
        /// as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var alnevanAnnotations = Properties.Properties(Names.AlnevanAnnotations);
            if (alnevanAnnotations != null)
            {
                _annotations = new AlnevanAnnotations(alnevanAnnotations);
            }

            var pinDetails = Properties.Properties(Names.PinDetails);
            if (pinDetails != null)
            {
                _pinDetails = new PinDetailsCollection(pinDetails);
            }
        }
    }
}
