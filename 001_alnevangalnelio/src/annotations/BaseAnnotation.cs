/*
 * Represents one markup as a named property node with fluent accessors for id, page, type,
 * comment, contact and company labels, domain key, status, creation time and visual state, plus an
 * optional Tags child. Comments are stored encoded and decoded on read. Status falls back to Open
 * and visual state to Public when absent. Tags are created on the first add, or rebound through
 * TagFactory.Create from an existing Tags child when the properties are set.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.annotations.tag;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

// ReSharper disable StringLiteralTypo
namespace alnevan.galnelio.annotations {
  public class BaseAnnotation : Propertied {
    #region Nested Type: AnnotationVisualState

    public enum AnnotationVisualState {
      Public,
      Internal,
      Draft,
      InternalDraft
    }

    #endregion

    #region Nested Type: Names

    public static class Names {
      public const string Annotation = "Annotation";
      public const string Id = "Id";
      public const string Page = "Page";
      public const string Type = "Type";
      public const string Comment = "Comment";
      public const string ContactId = "ContactId";
      public const string ContactLabel = "ContactLabel";
      public const string CompanyLabel = "CompanyLabel";
      public const string DomainKey = "DomainKey";
      public const string Created = "Created";
      public const string UserName = "UserName";
      public const string Status = "Status";
      public const string VisualState = "VisualState";
    }

    #endregion
    /// <summary>
    /// Stays null until the first Tag call or until a Tags child is found when the properties are
    /// set; Tags() then returns the shared empty list.
    /// </summary>
    private PropertiedCollection<Tag> _tags;

    /// <summary>
    /// The default constructor names the node "Annotation".
    /// </summary>
    public BaseAnnotation() : base("Annotation") { }
    public BaseAnnotation(string name) : base(name) { }
    public BaseAnnotation(PropertyCollection properties) : base(properties) { }

    public int Page() {
      return Properties.Int(Names.Page);
    }

    public BaseAnnotation Page(int page) {
      Properties.Int(Names.Page, page);
      return this;
    }

    public string Id() {
      return Properties.String(Names.Id);
    }

    public BaseAnnotation Id(string id) {
      Properties.String(Names.Id, id);
      return this;
    }

    public string ContactId() {
      return Properties.String(Names.ContactId);
    }

    public BaseAnnotation ContactId(string id) {
      Properties.String(Names.ContactId, id);
      return this;
    }

    public string ContactLabel() {
      return Properties.String(Names.ContactLabel);
    }

    public BaseAnnotation ContactLabel(string label) {
      Properties.String(Names.ContactLabel, label);
      return this;
    }

    public string Type() {
      return Properties.String(Names.Type);
    }

    public BaseAnnotation Type(string type) {
      Properties.String(Names.Type, type);
      return this;
    }

    public string Comment() {
      string comment = Properties.String(Names.Comment);
      // Text is decoded only when IsEncoded reports it as encoded, so plain stored comments are
      // returned unchanged.
      if (!String.IsNullOrEmpty(comment) && AnnotationHelper.IsEncoded(comment))
        comment = AnnotationHelper.DecodeMarkupDataIncludingPlainString(comment);
      return comment;
    }

    public BaseAnnotation Comment(string comment) {
      // Null or empty comments are stored as given; text that is already encoded is not encoded
      // again.
      if (!String.IsNullOrEmpty(comment) && !AnnotationHelper.IsEncoded(comment))
        comment = AnnotationHelper.EncodeMarkupData(comment);
      Properties.String(Names.Comment, comment);
      return this;
    }

    public string CompanyLabel() {
      return Properties.String(Names.CompanyLabel);
    }

    public BaseAnnotation CompanyLabel(string label) {
      Properties.String(Names.CompanyLabel, label);
      return this;
    }

    public string DomainKey() {
      return Properties.String(Names.DomainKey);
    }

    public BaseAnnotation DomainKey(string label) {
      Properties.String(Names.DomainKey, label);
      return this;
    }

    public AnnotationStatus Status() {
      // An absent status reads as Open.
      return Properties.EnumOrDefault(Names.Status, AnnotationStatus.Open);
    }

    public BaseAnnotation Status(AnnotationStatus status) {
      Properties.Enum(Names.Status, status);
      return this;
    }

    public DateTime? Created() {
      return Properties.DateTimeOrDefault(Names.Created);
    }

    public BaseAnnotation Created(DateTime created) {
      Properties.DateTime(Names.Created, created);
      return this;
    }

    public AnnotationVisualState VisualState() {
      // An absent visual state reads as Public.
      return Properties.EnumOrDefault(Names.VisualState, AnnotationVisualState.Public);
    }

    public BaseAnnotation VisualState(AnnotationVisualState mode) {
      Properties.Enum(Names.VisualState, mode);
      return this;
    }

    public BaseAnnotation Tag(Tag tag) {
      createTags();
      _tags.Add(tag);
      return this;
    }

    public IOrdered<Tag> Tags() {
      return _tags ?? OrderedHelper<Tag>.Empty;
    }

    public BaseAnnotation RemoveTag(Tag tag) {
      // The null check makes removing a tag harmless when no tags exist.
      _tags?.Remove(tag);
      return this;
    }

    private void createTags() {
      if (_tags == null)
        _tags = new PropertiedCollection<Tag>(Properties.New("Tags"));
    }

    public static BaseAnnotation CreateAnnotation(string type, string uniqueId, DateTime dateTime) {
      // The type "None" produces no annotation and returns null.
      if ("None" == type) return null;

      // The node is named after the type, so "Stamp" yields a node named Stamp whose Type is Stamp
      // and whose status is Open.
      var obj = new BaseAnnotation(type);
      obj.Id(uniqueId);
      obj.Type(type);
      obj.Created(dateTime);
      obj.Status(AnnotationStatus.Open);
      return obj;
    }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      // Rebuilds the wrapper from an existing Tags child; it is null when there is none.
      _tags = Properties.Properties("Tags")?.ToPropertiedCollection(TagFactory.Create);
    }
  }
}
