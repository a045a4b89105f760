/*
 * Defines media records stored in property collections: documents, videos, their collections, and
 * a Media container that groups them under an app name. Document and Video hold no fields. Each
 * getter reads a named entry in the inherited Properties, and each setter writes one and returns
 * the object so calls can be chained. Media creates its video and document collections lazily as
 * child property collections, rebuilds them from existing children in onPropertiesSet, and makes
 * sure both exist in IBuild.Prepare. The collections turn each child property collection into a
 * record through a factory delegate.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.app.media
{
    public class Document : Propertied
    {
        /// <summary>
        /// Property keys. nameof keeps each key equal to its constant's name, and Document is also
        /// the element name used by the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const string Id = nameof(Id);
            public const string Name = nameof(Name);
            public const string Document = nameof(Document);
            public const string PartitionId = nameof(PartitionId);
            public const string Label = nameof(Label);
            public const string Description = nameof(Description);
            public const string Location = nameof(Location);
            public const string Type = nameof(Type);
            public const string IsEnabled = nameof(IsEnabled);
            public const string DisabledPartitionId = nameof(DisabledPartitionId);
            public const string State = nameof(State);
        }

        /// <summary>
        /// A missing Id reads as -1, so callers get -1 instead of null when no Id is stored. The ??
        /// also maps a null result from LongOrDefault to -1.
        /// </summary>
        public long Id() => Properties.LongOrDefault(Names.Id, -1L) ?? -1L;
        public Document Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public string Name() => Properties.String(Names.Name);
        public Document Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label() => Properties.String(Names.Label);
        public Document Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Description() => Properties.String(Names.Description);
        public Document Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }

        public string Type() => Properties.String(Names.Type);
        public Document Type(string type)
        {
            Properties.String(Names.Type, type);
            return this;
        }

        public string Location() => Properties.String(Names.Location);
        public Document Location(string location)
        {
            Properties.String(Names.Location, location);
            return this;
        }
        /// <summary>
        /// Unlike Id, PartitionId stays nullable, and a null passed to the setter is forwarded to
        /// Properties.Long.
        /// </summary>
        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId);
        public Document PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// Enabled by default, so a document with no IsEnabled entry reads as true.
        /// </summary>
        public bool IsEnabled() => Properties.BoolOrDefault(Names.IsEnabled, true) ?? true;
        public Document IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);
            return this;
        }

        /// <summary>
        /// Stored separately from PartitionId. Nothing here keeps either value consistent with
        /// IsEnabled.
        /// </summary>
        public long? DisabledPartitionId() => Properties.LongOrDefault(Names.DisabledPartitionId);
        public Document DisabledPartitionId(long? partitionId)
        {
            Properties.Long(Names.DisabledPartitionId, partitionId);
            return this;
        }

        public string State() => Properties.String(Names.State);
        public Document State(string state)
        {
            Properties.String(Names.State, state);
            return this;
        }
        /// <summary>
        /// Creates an empty record under the Document element name. The second constructor wraps an
        /// existing collection, such as one passed in by DocumentCollection.
        /// </summary>
        public Document() : base(Names.Document) { }
        public Document(PropertyCollection properties) : base(properties) { }
    }

    public class DocumentCollection : PropertiedCollection<Document>
    {
        private static class Names
        {
            public const string Documents = nameof(Documents);
        }

        /// <summary>
        /// Defaults to a Documents element. Each child collection becomes a Document through
        /// createDocument.
        /// </summary>
        public DocumentCollection() : base(Names.Documents, createDocument) { }
        public DocumentCollection(PropertyCollection properties) : base(properties, createDocument) { }

        private static Document createDocument(PropertyCollection properties)
        {
            return new Document(properties);
        }
    }

    public class Media : Propertied, IBuild
    {
        /// <summary>
        /// Typed views over the Videos and Documents child collections. They stay null until the
        /// first add, a load through onPropertiesSet, or Prepare.
        /// </summary>
        private VideoCollection _videos;
        private DocumentCollection _documents;

        private static class Names
        {
            public const string Media = nameof(Media);
            public const string AppName = nameof(AppName);
            public const string Videos = nameof(Videos);
            public const string Documents = nameof(Documents);
            public const string PartitionId = nameof(PartitionId);
        }

        public string AppName() => Properties.String(Names.AppName);
        public Media AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// Returns a shared empty sequence while no video collection exists, so callers can
        /// enumerate without checking for null.
        /// </summary>
        public IOrdered<Video> Videos() => _videos ?? OrderedHelper<Video>.Empty;
        public Media Video(Video video)
        {
            // The child collection is created on the first add, so no Videos child is requested
            // from Properties until a video is added or Prepare runs.
            if (_videos == null)
                _videos = new VideoCollection(Properties.New(Names.Videos));
            _videos.Add(video);
            return this;
        }

        public IOrdered<Document> Documents() => _documents ?? OrderedHelper<Document>.Empty;
        public Media Document(Document document)
        {
            if (_documents == null)
                _documents = new DocumentCollection(Properties.New(Names.Documents));
            _documents.Add(document);
            return this;
        }

        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId);
        public Media PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public Media() : base(Names.Media) { }
        public Media(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Runs when a property collection is attached. Existing Videos and Documents children are
        /// wrapped. If a child is absent, its cached field keeps its earlier value, which may be
        /// null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection properties = Properties.Properties(Names.Videos);
            if (properties != null)
                _videos = new VideoCollection(properties);
            properties = Properties.Properties(Names.Documents);
            if (properties != null)
                _documents = new DocumentCollection(properties);
        }

        /// <summary>
        /// Reachable only through the IBuild interface. Creates an empty child for each collection
        /// that is still missing and keeps any collection that already exists.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_videos == null)
                _videos = new VideoCollection(Properties.New(Names.Videos));
            if (_documents == null)
                _documents = new DocumentCollection(Properties.New(Names.Documents));
        }
    }


    public class Video : Propertied
    {
        internal class Names
        {
            public const string Video = nameof(Video);
            public const string PartitionId = nameof(PartitionId);
            public const string Id = nameof(Id);
            public const string Name = nameof(Name);
            public const string Label = nameof(Label);
            public const string VideoId = nameof(VideoId);
            public const string WistiaId = nameof(WistiaId);
            public const string Description = nameof(Description);
            public const string IsEnabled = nameof(IsEnabled);
            public const string DisabledPartitionId = nameof(DisabledPartitionId);
            public const string Type = nameof(Type);
            public const string State = nameof(State);
        }

        /// <summary>
        /// As with Document.Id, a missing id reads as -1.
        /// </summary>
        public long Id() => Properties.LongOrDefault(Names.Id, -1L) ?? -1L;
        public Video Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public string Name() => Properties.String(Names.Name);
        public Video Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label() => Properties.String(Names.Label);
        public Video Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Description() => Properties.String(Names.Description);
        public Video Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }

        /// <summary>
        /// Falls back to the WistiaId entry when no VideoId is stored. There is no WistiaId setter,
        /// so that value comes only from properties already loaded.
        /// </summary>
        public string VideoId() => Properties.String(Names.VideoId) ?? WistiaId();
        public Video VideoId(string videoId)
        {
            Properties.String(Names.VideoId, videoId);
            return this;
        }

        public string WistiaId() => Properties.String(Names.WistiaId);

        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId);
        public Video PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// Videos are enabled unless IsEnabled is stored as false.
        /// </summary>
        public bool IsEnabled() => Properties.BoolOrDefault(Names.IsEnabled, true) ?? true;
        public Video IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);
            return this;
        }

        public long? DisabledPartitionId() => Properties.LongOrDefault(Names.DisabledPartitionId);
        public Video DisabledPartitionId(long? partitionId)
        {
            Properties.Long(Names.DisabledPartitionId, partitionId);
            return this;
        }

        public string Type() => Properties.String(Names.Type);
        public Video Type(string type)
        {
            Properties.String(Names.Type, type);
            return this;
        }

        public string State() => Properties.String(Names.State);
        public Video State(string state)
        {
            Properties.String(Names.State, state);
            return this;
        }
        public Video() : base(Names.Video) { }
        public Video(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Factory passed to VideoCollection so that each child property collection becomes a
        /// Video.
        /// </summary>
        internal static Video Create(PropertyCollection properties) => new Video(properties);
    }

    public class VideoCollection : PropertiedCollection<Video>
    {
        /// <summary>
        /// The string constructor creates a collection under the given name, and the other wraps an
        /// existing one.
        /// </summary>
        public VideoCollection(string name) : base(name, Video.Create) { }
        public VideoCollection(PropertyCollection properties) : base(properties, Video.Create) { }
    }
}
