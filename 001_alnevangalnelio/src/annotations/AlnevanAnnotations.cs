/*
 * Holds a document's markup data as a property tree and exposes it through fluent getters and
 * setters that return the object so calls can be chained. The annotation, page, link and
 * removed-record collections each wrap a child node. A wrapper is created on the first add through
 * Properties.New, or bound in onPropertiesSet to a child that already exists after FromString,
 * FromXML or TryFromString load the XML. Those loaders encode raw data inside the XML before
 * wrapping it, and the RawData accessors decode on read and encode on write, so the stored text
 * stays encoded. The edit and cleanup methods check CollaborationMode first. When it is off, they
 * change both the annotation collection and the matching annots entries inside the raw data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.file;
using alnevan.galnelio.navigation;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

// ReSharper disable StringLiteralTypo
namespace alnevan.galnelio.annotations {
  /// <summary>
  /// This is the root container for a document's markups. Outside collaboration mode it holds
  /// annotations, pages, links and removed records directly. In collaboration mode the data lives
  /// in its child AlnevanAnnotationSet items, and the methods hand work down to each set.
  /// </summary>
  public class AlnevanAnnotations : PropertiedCollection<AlnevanAnnotationSet>, IAlnevanAnnotation, IMarkupBase {
    #region Nested Type: Names

    /// <summary>
    /// Keys for properties and child nodes; new hides the inherited Names so both sets of keys can
    /// be reached.
    /// </summary>
    public new static class Names {
      public const string AlnevanAnnotations = "AlnevanAnnotations";

      public const string UserId           = "UserId";
      public const string TimeStamp        = "TimeStamp";
      public const string Version          = "Version";
      public const string Source           = "Source";
      public const string RawData          = "RawData";

      public const string Annotations         = "Annotations";
      public const string RemovedAnnotations  = "RemovedAnnotations";
      public const string Pages               = "Pages";
      public const string Links               = "Links";
      public const string CollaborationMode   = "CollaborationMode";
      public const string HostMarkupSource    = "HostMarkupSource";
    }

    #endregion
    /// <summary>
    /// Each field stays null until its first add or until onPropertiesSet finds a matching child;
    /// the getters return an empty ordered list while it is null.
    /// </summary>
    private PageCollection                     _pages;
    private AlnevanLinkCollection                _links;
    private AnnotationsContainer _annotations;
    private RemovedCollection                   _removed;

    /// <summary>
    /// Always reports PDFTron, whatever text the Source property holds.
    /// </summary>
    public FileMarkupSource SourceValue => FileMarkupSource.PDFTron;

    /// <summary>
    /// In collaboration mode only the child sets are counted, so annotations held directly on the
    /// root are ignored.
    /// </summary>
    public bool HasActiveMarkups {
      get {
        if (!CollaborationMode()) return Annotations().Any();
        return this.Any(set => set.Annotations().Any());
      }
    }

    public bool HasMarkupInfo {
      get {
        // Outside collaboration mode, pages, links and removed records also count as markup info;
        // in collaboration mode only the sets' annotations and removed records count.
        if (!CollaborationMode()) return Annotations().Any() || RemovedAnnotations().Any() || Pages().Any() || Links().Any();
        return this.Any(set => set.Annotations().Any() || set.RemovedAnnotations().Any());
      }
    }

    public bool HasLinks {
      get {
        // Reads only the root's links, in both modes.
        return Links().Any();
      }
    }

    public bool CollaborationMode() {
      // An absent property reads as false.
      return Properties.BoolOrDefault(Names.CollaborationMode) ?? false;
    }

    public AlnevanAnnotations CollaborationMode(bool mode) {
      Properties.Bool(Names.CollaborationMode, mode);
      return this;
    }



    public string RawData() {
      string data = Properties.RawValue();
      // Decodes only when IsEncoded reports encoded text, so plain text passes through unchanged.
      if(!string.IsNullOrEmpty(data) && AnnotationHelper.IsEncoded(data))
        data = AnnotationHelper.DecodeMarkupData(data);
      return data;
    }

    public AlnevanAnnotations RawData(string rawData) {
      // Null or empty input stores nothing and keeps the existing raw data; input that is already
      // encoded is stored as is, so it is not encoded twice.
      if(!string.IsNullOrEmpty(rawData)) {
        if(!AnnotationHelper.IsEncoded(rawData))
          rawData = AnnotationHelper.EncodeMarkupData(rawData);
        Properties.SetRaw(Names.RawData, rawData);
      }
      return this;
    }

    public string UserId() {
      return Properties.String(Names.UserId);
    }

    public AlnevanAnnotations UserId(string userId) {
      Properties.String(Names.UserId, userId);
      return this;
    }

    public string Source() {
      return Properties.String(Names.Source);
    }

    protected virtual AlnevanAnnotations Source(string source) {
      Properties.String(Names.Source, source);
      return this;
    }

    public HostMarkupSource HostMarkupSource() {
      // Falls back to Desktop when the property is absent; the setter stores the enum name, which
      // this getter reads back.
      return Properties.EnumOrDefault(Names.HostMarkupSource, @file.HostMarkupSource.Desktop);
    }

    public AlnevanAnnotations HostMarkupSource(HostMarkupSource source) {
      Properties.String(Names.HostMarkupSource, source.ToString());
      return this;
    }

    public DateTime? TimeStamp() {
      // Null when no time stamp has been set.
      return Properties.DateTimeOrDefault(Names.TimeStamp);
    }

    public AlnevanAnnotations TimeStamp(DateTime created) {
      Properties.DateTime(Names.TimeStamp, created);
      return this;
    }

    public string Version() {
      return Properties.String(Names.Version);
    }

    public AlnevanAnnotations Version(string version) {
      Properties.String(Names.Version, version);
      return this;
    }

    public AlnevanAnnotations Page(Page page) {
      // The Pages child is created on the first add.
      createPages();
      _pages.Add(page);
      return this;
    }

    private void createPages() {
      if(_pages == null)
        _pages = new PageCollection(Properties.New(Names.Pages));
    }


    public AlnevanAnnotations RemovePage(Page page) {
      _pages.Remove(page);
      return this;
    }

    public IOrdered<Page> Pages() {
      // Returns the shared empty list when no Pages child exists.
      return _pages ?? OrderedHelper<Page>.Empty;
    }

    public AlnevanAnnotations Links(AlnevanLink link) {
      createLinks();
      _links.Add(link);
      return this;
    }

    private void createLinks() {
      if(_links == null)
        _links = new AlnevanLinkCollection(Properties.New(Names.Links));
    }

    public AlnevanAnnotations RemoveLinks(AlnevanLink link) {
      _links.Remove(link);
      return this;
    }

    public IOrdered<AlnevanLink> Links() {
      return _links ?? OrderedHelper<AlnevanLink>.Empty;
    }

    public AlnevanAnnotations Annotation(BaseAnnotation annotation) {
      createAnnotations();
      _annotations.Add(annotation);
      return this;
    }

    private void createAnnotations() {
      if(_annotations == null)
        _annotations = new AnnotationsContainer(Properties.New(Names.Annotations));
    }

    public AlnevanAnnotations RemoveAnnotation(BaseAnnotation annotation) {
      _annotations.Remove(annotation);
      return this;
    }

    public IOrdered<BaseAnnotation> Annotations() {
      return _annotations ?? OrderedHelper<BaseAnnotation>.Empty;
    }


    /// <summary>
    /// Records a Removed entry in RemovedAnnotations, whereas RemoveAnnotation drops an annotation
    /// from the Annotations collection.
    /// </summary>
    public AlnevanAnnotations AddRemoveAnnotation(Removed removed) {
      createRemovedAnnotations();
      _removed.Add(removed);
      return this;
    }

    private void createRemovedAnnotations() {
      if(_removed == null)
        _removed = new RemovedCollection(Properties.New(Names.RemovedAnnotations));
    }

    public IOrdered<Removed> RemovedAnnotations() {
      return _removed ?? OrderedHelper<Removed>.Empty;
    }

    public void RemoveRemovedAnnotations(Removed removed) {
      _removed.Remove(removed);
    }

    #region Construction
    /// <summary>
    /// Names the root node AlnevanAnnotations and passes no set factory, unlike the other
    /// constructors; the Source property is set to the PDFTron name.
    /// </summary>
    public AlnevanAnnotations() : base(Names.AlnevanAnnotations) {
      Source(FileMarkupSource.PDFTron.ToString());
    }

    /// <summary>
    /// Both constructors pass createAlnevanAnnotationSet so that children named
    /// AlnevanAnnotationSet are built as set items.
    /// </summary>
    protected AlnevanAnnotations(string name) : base(name, createAlnevanAnnotationSet) { }
    public AlnevanAnnotations(PropertyCollection properties) : base(properties, createAlnevanAnnotationSet) { }

    /// <summary>
    /// Only children named AlnevanAnnotationSet become set items. Every other child yields null.
    /// </summary>
    private static AlnevanAnnotationSet createAlnevanAnnotationSet(PropertyCollection properties) {
      return properties.PropertyName == AlnevanAnnotationSet.Names.AlnevanAnnotationSet ? new AlnevanAnnotationSet(properties) : null;
    }

    /// <summary>
    /// Binds each wrapper field to its child node by direct name lookup. The scan in
    /// fetchPropertyNodes runs only when annotations, pages and removed records are all missing;
    /// links are not part of that check.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var annotationsElement = Properties.Properties(Names.Annotations);
      if(annotationsElement != null) // create new annotations so we don't have to do a search based on the tag...
        _annotations = new AnnotationsContainer(annotationsElement);
      var pagesElement = Properties.Properties(Names.Pages);
      if(pagesElement != null) // create new pages so we don't have to do a search based on the tag...
        _pages = new PageCollection(pagesElement);
      var linksElement = Properties.Properties(Names.Links);
      if(linksElement != null) // create new links so we don't have to do a search based on the tag...
        _links = new AlnevanLinkCollection(linksElement);
      var removedElement = Properties.Properties(Names.RemovedAnnotations);
      if(removedElement != null) // create removed so we don't have to do a search based on the tag...
        _removed = new RemovedCollection(removedElement);

      if(_annotations == null && _pages == null && _removed == null)
        fetchPropertyNodes();
    }

    /// <summary>
    /// Fetch annotation property nodes
    /// </summary>
    private void fetchPropertyNodes() {
      // The first child with each name wins, and later children with the same name are skipped.
      // Links are not handled here.
      foreach(PropertyCollection propertyCollection in Properties) {
// ReSharper disable once SwitchStatementMissingSomeCases
        switch(propertyCollection.PropertyName) {
          case Names.Annotations:
            if(_annotations != null) continue;
            _annotations = new AnnotationsContainer(propertyCollection);
            break;
          case Names.Pages:
            if(_pages != null) continue;
            _pages = new PageCollection(propertyCollection);
            break;
          case Names.RemovedAnnotations:
            if(_removed == null)
              _removed = new RemovedCollection(propertyCollection);
            break;
        }
      }
    }

    /// <summary>
    /// XElement.Parse throws on malformed text, and unlike TryFromString the root name is not
    /// checked.
    /// </summary>
    public static AlnevanAnnotations FromString(string data) {
      var xml = XElement.Parse(data);
      checkForRawEncoding(xml);
      return new AlnevanAnnotations(new PropertyCollection(xml));
    }

    public static AlnevanAnnotations FromXML(XElement markupData) {
      checkForRawEncoding(markupData);
      return new AlnevanAnnotations(new PropertyCollection(markupData));
    }

    /// <summary>
    /// Returns false only when the root element is not named AlnevanAnnotations; malformed XML
    /// still throws from XElement.Parse.
    /// </summary>
    public static bool TryFromString(string data, out AlnevanAnnotations alnevanAnnotations) {
      var xml = XElement.Parse(data);
      if(xml.Name == Names.AlnevanAnnotations) {
        checkForRawEncoding(xml);
        var props = new PropertyCollection(xml);
        alnevanAnnotations = new AlnevanAnnotations(props);
        return true;
      } else {
        alnevanAnnotations = null;
      }
      return false;
    }
    #endregion


    /// <summary>
    /// Returns true if a comment or a status changed. With comment unchanged and status "Closed" on
    /// an Open annotation, only the status is updated and the method returns true.
    /// </summary>
    public bool UpdateMarkupComments(string markupId, string comment, string status = null) {
      bool updated = false;
      if(CollaborationMode()) {
        foreach(AlnevanAnnotationSet set in this)
          updated |= set.UpdateMarkupComments(markupId, comment, status);
      } else {
        foreach(var annot in Annotations()) {
          if(annot.Id() == markupId) {
            // The comment is written only when it differs, and only then is the raw data touched.
            if(annot.Comment() != comment) {
              annot.Comment(comment);
              updated = true;
              // Parses the decoded raw data, so a comment change needs raw data that is XML.
              var doc = XElement.Parse(RawData());
              // Finds annots elements at any depth in the root's default namespace; their direct
              // children are markups keyed by the name attribute.
              var FDFAnnotsElements = doc.Descendants(doc.GetDefaultNamespace() + "annots");
              bool contentUpdated    = false;
              foreach(var element in FDFAnnotsElements.Elements()) {
                if(element.Attribute("name")?.Value == markupId) {
                  var contentElement = element.Element(doc.GetDefaultNamespace() + "contents");
                  // A null comment clears the annotation's comment but leaves the contents element
                  // in the raw data as it was.
                  if(contentElement != null && comment != null) {
                    contentElement.Value = comment;
                    contentUpdated       = true;
                  }
                }
              }
              // The raw data is rewritten, and encoded again by the setter, only when some
              // contents element changed.
              if(contentUpdated)
                RawData(doc.ToString());
            }
            // The status is compared and parsed by enum name, and only when a non-empty status is
            // given.
            if(!string.IsNullOrEmpty(status) && annot.Status().ToString() != status) {
              annot.Status(EnumHelper<AnnotationStatus>.Parse(status));
              updated = true;
            }
            // Stops after the first annotation whose Id matches, so duplicate Ids beyond the first
            // are left alone.
            break;
          }
        }
      }
      return updated;
    }

    public bool MarkupHasAnnotation(string markupId) {
      if(CollaborationMode()) {
        foreach(AlnevanAnnotationSet set in this)
          if(set.MarkupHasAnnotation(markupId)) return true;
      } else {
        // Returns on the first annotation whose Id matches.
        foreach(var annot in Annotations())
          if(annot.Id() == markupId)
            return true;
      }
      return false;
    }

  /// <summary>
    /// Check for any annotation in staus other than 'Open' and remove them.
    /// </summary>
    public void CleanClosedAnnotations() {
      if(CollaborationMode()) {
        foreach(AlnevanAnnotationSet set in this) {
          set.CleanClosedAnnotations();
        }
      } else {
        // Matches are collected first and removed afterwards, so the Annotations collection is not
        // changed while it is being enumerated; the Id set is used for name lookups in the raw
        // data.
        var removeIDList     = new HashSet<string>();
        var annotToBeRemoved = new List<BaseAnnotation>();
        foreach(var annotation in Annotations()) {
          if(annotation.Status() != AnnotationStatus.Open) {
            removeIDList.Add(annotation.Id());
            annotToBeRemoved.Add(annotation);
          }
        }
        RemoveAnnotationsAndUpdateRawData(removeIDList, annotToBeRemoved);
      }
    }

    /// <summary>
    /// Check for any stamp annotations and delete them
    /// </summary>
    public void RemoveStampAnnotations() {
      if (CollaborationMode()) {
        foreach (AlnevanAnnotationSet set in this) {
          set.RemoveStampAnnotations();
        }
      }
      else {
        var removeIDList = new HashSet<string>();
        var annotToBeRemoved = new List<BaseAnnotation>();
        foreach (var annotation in Annotations()) {
          // Compares the type exactly with "Stamp", with case significant.
          if (annotation.Type() == "Stamp") {
            removeIDList.Add(annotation.Id());
            annotToBeRemoved.Add(annotation);
          }
        }
        RemoveAnnotationsAndUpdateRawData(removeIDList, annotToBeRemoved);
      }
    }

    /// <summary>
    /// use the list to remove raw data and collections data from AlnevanAnnotation
    /// </summary>
    /// <param name="annotationsKeyToReomve">key = name for markup in raw data</param>
    /// <param name="annotsToBeRemoved">annotations to be removed</param>
    private void RemoveAnnotationsAndUpdateRawData(HashSet<string> annotationsKeyToReomve, List<BaseAnnotation> annotsToBeRemoved) {
      // Collection entries are removed first, then raw entries by name. Both use the same Ids, so
      // a markup is gone from both places. If RawData() is empty, only the collection is updated.
      // If it is not XML, the parse throws after the collection has already lost its entries.
      foreach (var annot in annotsToBeRemoved) {
        RemoveAnnotation(annot);
      }
      var rawData = RawData();
      if (string.IsNullOrEmpty(rawData)) return;
      var doc = XElement.Parse(rawData);
      var FDFAnnotsElements = doc.Descendants(doc.GetDefaultNamespace() + "annots");
      var elementsToRemove = new List<XElement>();
      foreach (var element in FDFAnnotsElements.Elements()) {
        var name = element.Attribute("name")?.Value;
        if (annotationsKeyToReomve.Contains(name)) {
          elementsToRemove.Add(element);
        }
      }
      foreach (var element in elementsToRemove) {
        element.Remove();
      }
      RawData(doc.ToString());
    }

    private static void checkForRawEncoding(XElement markup) {
      // In collaboration mode raw data sits inside each AlnevanAnnotationSet child. Otherwise it
      // sits directly under the root, so each place is encoded where it lives. The attribute is
      // compared case-insensitively to "true".
      if(markup.Attribute("CollaborationMode")?.Value.ToLower() == "true") {
        var annotationSets = markup.Elements(AlnevanAnnotationSet.Names.AlnevanAnnotationSet);
        if( annotationSets != null)
          foreach(var set in annotationSets)
            encodeRawData(set);
      } else {
        encodeRawData(markup);
      }
    }

    private static void encodeRawData(XElement annotationSet) {
      var rawDataElement = annotationSet?.Element("RawData");
      // Skips an element that is missing or empty, or whose first node is already encoded.
      if(rawDataElement != null && rawDataElement.FirstNode != null && !AnnotationHelper.IsEncoded(rawDataElement.FirstNode.ToString())) {
        // Only the first child node is taken. For a nested element its markup text is encoded, and
        // all child nodes are then replaced by that single encoded text value.
        var encodedData = AnnotationHelper.EncodeMarkupData(rawDataElement.FirstNode.ToString());
        rawDataElement.RemoveAll();
        rawDataElement.Value = encodedData;
      }
    }

    /// <summary>
    /// These explicit interface members forward to the public methods, so callers holding the
    /// interface get the same behavior with the interface as the return type.
    /// </summary>
    IAlnevanAnnotation IAlnevanAnnotation.             RawData(string rawData) => RawData(rawData);
    IAlnevanAnnotation IAlnevanAnnotation.             UserId(string userId) => UserId(userId);
    IAlnevanAnnotation IAlnevanAnnotation.             TimeStamp(System.DateTime created) => TimeStamp(created);
    IAlnevanAnnotation IAlnevanAnnotation.             Version(string version) => Version(version);
    IAlnevanAnnotation IAlnevanAnnotation.             Annotation(BaseAnnotation annotation) => Annotation(annotation);
    IAlnevanAnnotation IAlnevanAnnotation.             AddRemoveAnnotation(Removed removed ) => AddRemoveAnnotation(removed);
  }
}
