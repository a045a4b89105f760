/*
 * Models a markup set as a property collection: scalar values such as user, time stamp, version
 * and source, an encoded raw markup payload, and child lists of active and removed annotations.
 * The static parsers encode the RawData element's content before wrapping the XML, and
 * onPropertiesSet binds the child lists from loaded nodes. Sets built in code create each list on
 * its first add. Edit methods change the annotation objects, then mirror the change in the
 * payload: they decode RawData, edit annots entries matched by their name attribute, and store the
 * XML back through the RawData setter, which re-encodes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.annotations
{
    public class AlnevanAnnotationSet : Propertied, IAlnevanAnnotation, IMarkupBase
    {
        /// <summary>
        /// Property names under which each value or child node is stored; parsing and lookups
        /// depend on these exact strings, so changing one means existing XML no longer maps onto
        /// it.
        /// </summary>
        public static class Names
        {
            public const string AlnevanAnnotationSet = "AlnevanAnnotationSet";
            public const string UserId = "UserId";
            public const string TimeStamp = "TimeStamp";
            public const string Version = "Version";
            public const string Source = "Source";
            public const string RawData = "RawData";
            public const string Annotations = "Annotations";
            public const string RemovedAnnotations = "RemovedAnnotations";
            public const string HostMarkupSource = "HostMarkupSource";
        }

        public bool CollaborationMode()
        {
            return false;
        }

        public String UserId()
        {
            return Properties.String(Names.UserId);
        }

        public AlnevanAnnotationSet UserId(String userId)
        {
            Properties.String(Names.UserId, userId);
            return this;
        }

        /// <summary>
        /// Returns null when no time stamp has been stored.
        /// </summary>
        public DateTime? TimeStamp()
        {
            return Properties.DateTimeOrDefault(Names.TimeStamp, null);
        }

        public AlnevanAnnotationSet TimeStamp(DateTime created)
        {
            Properties.DateTime(Names.TimeStamp, created);
            return this;
        }

        public String Source()
        {
            return Properties.String(Names.Source);
        }

        /// <summary>
        /// Protected, so only this class and subclasses set the source; the public constructor
        /// fills it from SourceValue.
        /// </summary>
        protected virtual AlnevanAnnotationSet Source(String source)
        {
            Properties.String(Names.Source, source);
            return this;
        }

        /// <summary>
        /// This is where the native file is sending information
        /// about where the annotations came from.
        /// </summary>
        public HostMarkupSource HostMarkupSource()
        {
            // Falls back to Desktop when nothing is stored.
            return Properties.EnumOrDefault(Names.HostMarkupSource, alnevan.galnelio.file.HostMarkupSource.Desktop);
        }

        public AlnevanAnnotationSet HostMarkupSource(HostMarkupSource source)
        {
            Properties.String(Names.HostMarkupSource, source.ToString());

            return this;
        }

        public String Version()
        {
            return Properties.String(Names.Version);
        }

        public AlnevanAnnotationSet Version(String version)
        {
            Properties.String(Names.Version, version);
            return this;
        }

        /// <summary>
        /// Reads the stored raw value and decodes it only when AnnotationHelper reports it as
        /// encoded, so a payload stored either way comes back as plain markup; null or empty is
        /// returned as is.
        /// </summary>
        public String RawData()
        {
            var data = Properties.RawValue();

            if (!String.IsNullOrEmpty(data) && AnnotationHelper.IsEncoded(data))
            {
                data = AnnotationHelper.DecodeMarkupData(data);
            }

            return data;
        }

        /// <summary>
        /// Stores the payload in encoded form, encoding it first unless it already is, so passing
        /// an already encoded string does not encode it twice. Null or empty input is ignored and
        /// leaves the existing payload in place.
        /// </summary>
        public AlnevanAnnotationSet RawData(String rawData)
        {
            if (!String.IsNullOrEmpty(rawData))
            {
                if (!AnnotationHelper.IsEncoded(rawData))
                {
                    rawData = AnnotationHelper.EncodeMarkupData(rawData);
                }
                Properties.SetRaw(Names.RawData, rawData);
            }
            return this;
        }

        /// <summary>
        /// Adds to the annotations child list, creating the list node on first use.
        /// </summary>
        public AlnevanAnnotationSet Annotation(BaseAnnotation annotation)
        {
            createAnnotations();

            _annotations.Add(annotation);

            return this;
        }

        /// <summary>
        /// Creates the Annotations child node and its container only once; later calls keep the
        /// existing one, so adds never replace loaded annotations.
        /// </summary>
        void createAnnotations()
        {
            if (_annotations == null)
            {
                _annotations = new AnnotationsContainer(Properties.New(Names.Annotations));
            }
        }

        /// <summary>
        /// Requires the annotations container to exist already, from an earlier add or from
        /// loading; this method does not create it.
        /// </summary>
        public AlnevanAnnotationSet RemoveAnnotation(BaseAnnotation annotation)
        {
            _annotations.Remove(annotation);
            return this;
        }

        /// <summary>
        /// Returns a shared empty sequence when no list exists, so callers can enumerate without a
        /// null check.
        /// </summary>
        public IOrdered<BaseAnnotation> Annotations()
        {
            var annotations = _annotations;

            return annotations ?? OrderedHelper<BaseAnnotation>.Empty;
        }

        /// <summary>
        /// Records a removal entry in the RemovedAnnotations child list, creating that list on
        /// first use.
        /// </summary>
        public AlnevanAnnotationSet AddRemovedAnnotation(Removed removed)
        {
            createRemovedAnnotations();

            _removed.Add(removed);

            return this;
        }

        void createRemovedAnnotations()
        {
            if (_removed == null)
            {
                _removed = new RemovedCollection(Properties.New(Names.RemovedAnnotations));
            }
        }

        public IOrdered<Removed> RemovedAnnotations()
        {
            var removed = _removed;

            return removed ?? OrderedHelper<Removed>.Empty;
        }

        /// <summary>
        /// Like RemoveAnnotation, expects the removed list to exist already.
        /// </summary>
        public void RemoveRemovedAnnotations(Removed removed)
        {
            _removed.Remove(removed);
        }

        public bool HasActiveMarkups
        {
            get
            {
                return Annotations().Any();
            }
        }

        /// <summary>
        /// True when either list has entries, so a set whose markups were all removed still counts
        /// as carrying markup information; HasActiveMarkups looks at active annotations only.
        /// </summary>
        public bool HasMarkupInfo
        {
            get
            {
                return Annotations().Any() || RemovedAnnotations().Any();
            }
        }

        /// <summary>
        /// Fixed value; the public constructor stores its name as Source.
        /// </summary>
        public FileMarkupSource SourceValue
        {
            get
            {
                return FileMarkupSource.PDFTron;
            }
        }

        RemovedCollection _removed;
        AnnotationsContainer _annotations;

        /// <summary>
        /// A new set starts with Source filled from SourceValue; the protected named constructor
        /// and the PropertyCollection constructor leave Source as stored or unset.
        /// </summary>
        public AlnevanAnnotationSet()
            : base("AlnevanAnnotationSet")
        {
            Source(SourceValue.ToString());
        }

        protected AlnevanAnnotationSet(string name)
            : base(name)
        {

        }

        public AlnevanAnnotationSet(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Binds the child lists to loaded nodes found by name; only when neither lookup succeeds
        /// does it scan every child node by PropertyName as a fallback.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var ann = Properties.Properties(Names.Annotations);

            if (ann != null)
            {
                _annotations = new AnnotationsContainer(ann);
            }

            var removed = Properties.Properties(Names.RemovedAnnotations);

            if (removed != null)
            {
                _removed = new RemovedCollection(removed);
            }

            if (_annotations == null && _removed == null)
            {
                fetchPropertyNodes();
            }
        }

        /// <summary>
        /// Takes the first child node named Annotations and the first named RemovedAnnotations;
        /// later duplicates are ignored, as are all other children.
        /// </summary>
        void fetchPropertyNodes()
        {
            foreach (PropertyCollection pc in Properties)
            {
                switch (pc.PropertyName)
                {
                    case Names.Annotations:
                        if (_annotations != null)
                        {
                            break;
                        }
                        _annotations = new AnnotationsContainer(pc);
                        break;
                    case Names.RemovedAnnotations:
                        if (_removed == null)
                        {
                            _removed = new RemovedCollection(pc);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The explicit interface members forward to the fluent methods, so interface callers get
        /// the same behaviour, including RawData's encoding, and receive this same object.
        /// </summary>
        IAlnevanAnnotation IAlnevanAnnotation.RawData(String rawData)
        {
            return RawData(rawData);
        }

        IAlnevanAnnotation IAlnevanAnnotation.UserId(String userId)
        {
            return UserId(userId);
        }

        IAlnevanAnnotation IAlnevanAnnotation.TimeStamp(DateTime created)
        {
            return TimeStamp(created);
        }

        IAlnevanAnnotation IAlnevanAnnotation.Version(String version)
        {
            return Version(version);
        }

        IAlnevanAnnotation IAlnevanAnnotation.Annotation(BaseAnnotation annotation)
        {
            return Annotation(annotation);
        }

        IAlnevanAnnotation IAlnevanAnnotation.AddRemoveAnnotation(Removed removed)
        {
            return AddRemovedAnnotation(removed);
        }

        /// <summary>
        /// Throws if the string is not well-formed XML; unlike TryFromString, the root is not
        /// checked against the expected element name.
        /// </summary>
        public static AlnevanAnnotationSet FromString(String data)
        {
            var xmlElement = XElement.Parse(data);
            checkForRawEncoding(xmlElement);
            return new AlnevanAnnotationSet(new PropertyCollection(xmlElement));
        }

        public static AlnevanAnnotationSet FromXML(XElement markupData)
        {
            checkForRawEncoding(markupData);
            return new AlnevanAnnotationSet(new PropertyCollection(markupData));
        }

        /// <summary>
        /// Normalizes the payload before wrapping. When the RawData element's first child, for
        /// example an embedded markup element, is not already encoded, its string form is encoded
        /// and replaces all the element's children as text. Only the first child node is
        /// considered.
        /// </summary>
        static void checkForRawEncoding(XElement markup)
        {
            var rawDataElement = markup.Element("RawData");
            // rawDataElement.FirstNode != nullcheck for empty tabs -> encoding empty tab cause exceptions on next check.
            if (rawDataElement?.FirstNode != null && !AnnotationHelper.IsEncoded(rawDataElement.FirstNode.ToString()))
            {
                var encodedRaw = AnnotationHelper.EncodeMarkupData(rawDataElement.FirstNode.ToString());
                rawDataElement.RemoveAll();
                rawDataElement.Value = encodedRaw;
            }
        }

        /// <summary>
        /// Parse errors still throw; false is returned only when the root element is not a
        /// AlnevanAnnotationSet.
        /// </summary>
        public static bool TryFromString(String data, out AlnevanAnnotationSet alnevanAnnotations)
        {
            var xmlElement = XElement.Parse(data);
            // Compares with a name that has no namespace, so a root element with the same local
            // name inside a namespace returns false.
            if (xmlElement.Name == "AlnevanAnnotationSet")
            {
                checkForRawEncoding(xmlElement);
                var props = new PropertyCollection(xmlElement);
                alnevanAnnotations = new AlnevanAnnotationSet(props);
                return true;
            }
            else
            {
                alnevanAnnotations = null;
                return false;
            }
        }

        /// <summary>
        /// Changes the comment and optionally the status of the first annotation whose Id matches,
        /// and returns true if either changed. A changed comment is also written into the contents
        /// element of matching annots entries in the decoded payload. Entries without contents are
        /// left alone, and the payload is rewritten only when one was edited. Example: with the
        /// same comment and status "Closed" while the annotation is Open, only the status is set
        /// and the method returns true. With no matching Id it returns false.
        /// </summary>
        public bool UpdateMarkupComments(string markupId, string comment, string status = null)
        {
            bool hasUpdate = false;
            foreach (BaseAnnotation annotation in Annotations())
            {
                if (annotation.Id() == markupId)
                {
                    if (annotation.Comment() != comment)
                    {
                        annotation.Comment(comment);
                        hasUpdate = true;
                        XElement markup = XElement.Parse(RawData());
                        // Entries are found under any annots element in the payload root's default
                        // namespace and are matched on their name attribute, the same key
                        // RemoveAnnotationsAndUpdateRawData uses.
                        var annots = markup.Descendants(markup.GetDefaultNamespace() + "annots");
                        var needsRawDataUpdate = false;

                        foreach (var annot in annots.Elements())
                        {
                            var annotName = annot.Attribute("name")?.Value;
                            if (annotName == markupId)
                            {
                                var content = annot.Element(markup.GetDefaultNamespace() + "contents");

                                if (content != null && comment != null)
                                {
                                    content.Value = comment;
                                    needsRawDataUpdate = true;
                                }
                            }
                        }

                        if (needsRawDataUpdate)
                        {
                            RawData(markup.ToString());
                        }
                    }

                    // A null or empty status means only the comment is updated. A status equal to
                    // the current one's name is not applied again and does not set hasUpdate.
                    if (string.IsNullOrEmpty(status))
                        break;

                    if (annotation.Status().ToString() == status)
                        break;

                    annotation.Status(EnumHelper<AnnotationStatus>.Parse(status));
                    hasUpdate = true;

                    break;
                }
            }

            return hasUpdate;
        }

        public bool MarkupHasAnnotation(string markupId)
        {
            foreach (BaseAnnotation annotation in Annotations())
            {
                if (annotation.Id() == markupId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Removes every annotation whose status is anything other than Open, from both the list
        /// and the payload. Ids are used as dictionary keys, so two such annotations sharing an Id
        /// make Dictionary.Add throw before anything is removed.
        /// </summary>
        public void CleanClosedAnnotations()
        {
            var annotationsToRemove = new Dictionary<string, BaseAnnotation>();
            foreach (var annot in Annotations())
            {
                if (annot.Status() != AnnotationStatus.Open)
                {
                    annotationsToRemove.Add(annot.Id(), annot);
                }
            }
            RemoveAnnotationsAndUpdateRawData(annotationsToRemove);
        }

        /// <summary>
        /// Uses the same removal path as CleanClosedAnnotations, selecting annotations whose Type
        /// is exactly "Stamp", compared case-sensitively.
        /// </summary>
        public void RemoveStampAnnotations()
        {
            var annotationsToRemove = new Dictionary<string, BaseAnnotation>();
            foreach (var annot in Annotations())
            {
                if (annot.Type() == "Stamp")
                {
                    annotationsToRemove.Add(annot.Id(), annot);
                }
            }
            RemoveAnnotationsAndUpdateRawData(annotationsToRemove);
        }

        /// <summary>
        /// Removes the given annotations from the list, then deletes the annots entries whose name
        /// attribute matches a key and writes the payload back. Matching nodes are collected first
        /// and removed afterwards, so the Elements() sequence is not changed while it is being
        /// enumerated. With an empty dictionary the payload is still parsed and rewritten.
        /// </summary>
        void RemoveAnnotationsAndUpdateRawData(Dictionary<string, BaseAnnotation> annotationsToRemove)
        {
            foreach (var annot in annotationsToRemove.Values)
            {
                RemoveAnnotation(annot);
            }
            XElement markup = XElement.Parse(RawData());
            var doc = markup.Descendants(markup.GetDefaultNamespace() + "annots");
            var nodesToBeRemoved = new List<XElement>();
            foreach (var annot in doc.Elements())
            {
                var annotName = annot.Attribute("name")?.Value;
                if (annotationsToRemove.ContainsKey(annotName))
                {
                    nodesToBeRemoved.Add(annot);
                }
            }

            foreach (var node in nodesToBeRemoved)
            {
                node.Remove();
            }
            RawData(markup.ToString());
        }
    }
}
