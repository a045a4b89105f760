/*
 * Holds a named group of sort rules plus an entity definition and a label, all kept in the
 * property collection inherited from Propertied. Getters read from Properties, and setters write
 * to it and return this so calls can be chained. The Sorts and Attributes child collections live
 * under their own property keys. They are created on the first add, rebuilt from stored keys in
 * onPropertiesSet, and forced to exist by IBuild.Prepare.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.sorting {
  [Bindable(true)]
  public class DefaultSort : Propertied, IBuild {
    public static class Names {
      public const string DefaultSort = "DefaultSort";
      public const string Label = "Label";
      public const string EntityDef = "EntityDef";
      public const string Sorts = "Sorts";
      public const string Attributes = "Attributes";
    }

    private SortCollection _sorts;
    private DefaultSortAttributeCollection _attributes;

    [Bindable(true)]
    [EntityDefEditor(true, true)]
    public string EntityDef() {
      return Properties.String(Names.EntityDef);
    }

    public DefaultSort EntityDef(string entityDef) {
      Properties.String(Names.EntityDef, entityDef);

      return this;
    }

    [Bindable(true)]
    [LabelEditor()]
    public string Label() {
      return Properties.String(Names.Label);
    }

    public DefaultSort Label(string label) {
      Properties.String(Names.Label, label);

      return this;
    }

    [Bindable(true)]
    public IOrdered<Sort> Sorts() {
      IOrdered<Sort> sorts = _sorts;

      // When nothing has been added or loaded, the field is null and a shared empty ordering is
      // returned, so callers can enumerate without a null check.
      return sorts ?? OrderedHelper<Sort>.Empty;
    }

    public DefaultSort Sort(Sort sort) {
      createSorts();

      _sorts.Add(sort);

      return this;
    }

    /// <summary>
    /// The null check makes sure an existing collection, and the sorts already in it, are never
    /// replaced by a fresh one.
    /// </summary>
    private void createSorts() {
      if (_sorts == null) {
        _sorts = new SortCollection(Properties.New(Names.Sorts));
      }
    }

    [Bindable(true)]
    public IOrdered<DefaultSortAttribute> Attributes() {
      IOrdered<DefaultSortAttribute> sorts = _attributes;

      return sorts ?? OrderedHelper<DefaultSortAttribute>.Empty;
    }

    public DefaultSort Attribute(DefaultSortAttribute attribute) {
      createAttributes();

      _attributes.Add(attribute);

      return this;
    }

    private void createAttributes() {
      if (_attributes == null) {
        _attributes = new DefaultSortAttributeCollection(Properties.New(Names.Attributes));
      }
    }

    public DefaultSort() : base(Names.DefaultSort) { }
    public DefaultSort(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Wraps any stored child collections in typed collections; a missing key leaves its field
    /// null, so the getters fall back to the empty ordering.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      PropertyCollection eSorts = Properties.Properties(Names.Sorts);

      if (eSorts != null) {
        _sorts = new SortCollection(eSorts);
      }

      PropertyCollection eAttributes = Properties.Properties(Names.Attributes);

      if (eAttributes != null) {
        _attributes = new DefaultSortAttributeCollection(eAttributes);
      }
    }

    /// <summary>
    /// Ensures both child collections exist even when empty.
    /// </summary>
    void IBuild.Prepare() {
      createSorts();
      createAttributes();
    }
  }
}
