/*
 * Models an entity entry in a directive definition. Name, entity definition, partition id and hub
 * path are strings kept in the Properties collection, while attributes and nested directives are
 * wrapped in collections stored under the Attributes and Directives keys. Those wrappers are
 * created on the first add, rebuilt from loaded properties in onPropertiesSet, and forced into
 * existence by IBuild.Prepare. While a wrapper is missing, readers get an empty ordered list
 * instead of null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveEntity : Propertied, IBuild
{
    /// <summary>
    /// Stays null until an attribute is added, Prepare runs, or the loaded properties contain an
    /// Attributes collection.
    /// </summary>
    private PropertiedCollection<DirectiveEntityAttribute> _attributes;

    private DirectiveCollection _directives;

    [Bindable(true)]
    public IOrdered<DirectiveEntityAttribute> Attributes()
    {
        // Assigning to an IOrdered variable first lets the null-coalescing fall back to the shared
        // empty list, so callers never receive null.
        IOrdered<DirectiveEntityAttribute> attributes = _attributes;
        return attributes ?? OrderedHelper<DirectiveEntityAttribute>.Empty;
    }

    public DirectiveEntity Attribute(DirectiveEntityAttribute attribute)
    {
        // Creates the collection on demand so that the first add works on a freshly constructed
        // entity.
        createAttributes();
        _attributes.Add(attribute);
        return this;
    }

    [Bindable(true)]
    [IsSorted(false)]
    public IOrdered<Directive> Directives()
    {
        IOrdered<Directive> directives = _directives;
        return directives ?? OrderedHelper<Directive>.Empty;
    }

    public DirectiveEntity Directive(Directive directive)
    {
        createDirectives();
        _directives.Add(directive);
        return this;
    }

    private void createDirectives()
    {
        if (_directives == null)
        {
            // Creates the sub-collection under the same Directives key that onPropertiesSet reads
            // back.
            _directives = new DirectiveCollection(Properties.New("Directives"));
        }
    }

    /// <summary>
    /// Unlike Directive(), this does not create the collection first, so a directive must have been
    /// added or loaded, or Prepare called, before removing.
    /// </summary>
    public DirectiveEntity RemoveDirective(Directive directive)
    {
        _directives.Remove(directive);
        return this;
    }

    private static class Names
    {
        public const string Entity = "Entity";
        public const string EntityDef = "EntityDef";
        public const string Attributes = "Attributes";
        public const string Directives = "Directives";
        public const string Name = "Name";
        public const string PartitionId = "PartitionId";
        public const string HubPath = "HubPath";
    }

    [Bindable(true)]
    public string Name()
    {
        return Properties.String("Name");
    }

    public DirectiveEntity Name(string name)
    {
        Properties.String("Name", name);
        return this;
    }

    [EntityDefEditor(true, true)]
    [Bindable(true)]
    public string EntityDef()
    {
        return Properties.String("EntityDef");
    }

    public DirectiveEntity EntityDef(string entityDef)
    {
        Properties.String("EntityDef", entityDef);
        return this;
    }

    public string PartitionId()
    {
        return Properties.String("PartitionId");
    }

    public DirectiveEntity PartitionId(string partitionId)
    {
        Properties.String("PartitionId", partitionId);
        return this;
    }

    /// <summary>
    /// Provides the ability to address a (domain) entity using it's hub path, instead of it's EntityDef (see following method).  This
    /// is useful for different deployments where the (domain) entity names may change - and the entity names are an invariant
    /// Use of this string property is deployment specific.
    /// </summary>
    public string HubPath()
    {
        return Properties.String("HubPath");
    }

    public DirectiveEntity HubPath(string hubPath)
    {
        Properties.String("HubPath", hubPath);
        return this;
    }

    public DirectiveEntity() : base("Entity")
    {
    }

    public DirectiveEntity(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        // Rebuilds both wrappers from the loaded properties; a key missing from them leaves its
        // field as it was, so the on-demand creation still applies later.
        PropertyCollection attributes = Properties.Properties("Attributes");
        if (attributes != null)
        {
            _attributes = new PropertiedCollection<DirectiveEntityAttribute>(attributes);
        }
        PropertyCollection directives = Properties.Properties("Directives");
        if (directives != null)
        {
            _directives = new DirectiveCollection(directives);
        }
    }

    private void createAttributes()
    {
        if (_attributes == null)
        {
            _attributes = new PropertiedCollection<DirectiveEntityAttribute>(Properties.New("Attributes"));
        }
    }

    void IBuild.Prepare()
    {
        // Ensures that both wrappers exist before building, even when nothing was added.
        createAttributes();
        createDirectives();
    }
}
