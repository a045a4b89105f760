/*
 * Defines an intake visual and its collection. Simple settings such as the label, paths, entity
 * definition, type, scope and mode are read and written directly in the property collection under
 * fixed keys. Nested parts (mappings, conditions, duplicates, match, import, select validation,
 * explicits and the document source definition) are also cached in fields. onPropertiesSet
 * rebuilds those caches from the stored properties after loading, and the object-valued setters
 * update both the cache and the stored properties. IBuild.Prepare makes sure a mappings collection
 * exists, and culturize runs the label and the select-validation message through a tokenizer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.import.appImport;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;
using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;

[Bindable(true)]
public class Intake : Visual<Intake>, IBuild, IAddItemAction
{
  /// <summary>
  /// These are the keys under which settings and nested parts are stored, though some keys such as
  /// ToPath, Function, Import and Duplicates are written as literals elsewhere instead.
  /// </summary>
  private static class Names
  {
    public const string Intake = nameof(Intake);
    public const string Label = nameof(Label);
    public const string To = nameof(To);
    public const string FromPath = nameof(FromPath);
    public const string From = nameof(From);
    public const string IntakeType = nameof(IntakeType);
    public const string Mappings = nameof(Mappings);
    public const string Scope = nameof(Scope);
    public const string Log = nameof(Log);
    public const string Condition = nameof(Condition);
    public const string Mode = nameof(Mode);
    public const string VisibleWhen = nameof(VisibleWhen);
    public const string FromType = nameof(FromType);
    public const string EntityDef = nameof(EntityDef);
    public const string DocumentSource = nameof(DocumentSource);
    public const string DocumentSourceDefinition = nameof(DocumentSourceDefinition);
    public const string Match = nameof(Match);
  }

  public override string Type => Names.Intake;

  [Bindable(true)]
  [LabelEditor]
  public string Label() => Properties.String(Names.Label);

  public Intake Label(string label)
  {
    Properties.String(Names.Label, label);
    return this;
  }

  [Bindable(true)]
  public string Log() => Properties.String(Names.Log);

  public Intake Log(string log)
  {
    Properties.String(Names.Log, log);
    return this;
  }

  /// <summary>
  /// Mode is nullable, so an unset entry reads as null rather than as a default value, and the
  /// setter accepts null too.
  /// </summary>
  [Bindable(true)]
  public IntakeMode? Mode() => Properties.EnumOrNull<IntakeMode>(Names.Mode);

  public Intake Mode(IntakeMode? intakeMode)
  {
    Properties.Enum(Names.Mode, intakeMode);
    return this;
  }

  /// <summary>
  /// Cached duplicates settings, set from stored properties on load or to a fresh Duplicates when
  /// none are stored.
  /// </summary>
  private Duplicates? _duplicates;

  [Bindable(true)]
  public Duplicates? Duplicates() => _duplicates;

  /// <summary>
  /// Replaces the cached duplicates and writes their properties under Duplicates.
  /// </summary>
  public Intake Duplicates(Duplicates duplicates)
  {
    _duplicates = duplicates;
    Properties.Properties("Duplicates", duplicates?.Properties);
    return this;
  }

  /// <summary>
  /// Backing collection for the single condition, created lazily under the Condition key.
  /// </summary>
  private ConditionCollection? _condition;

  /// <summary>
  /// Only the first entry counts, and with no collection or an empty one the result is null.
  /// </summary>
  [Bindable(true)]
  public Condition? Condition() => _condition?.FirstOrDefault();

  public Intake Condition(Condition condition)
  {
    // The first call creates the collection in the property tree, and later calls clear it so that
    // at most one condition is kept.
    if (_condition == null)
    {
      _condition = new ConditionCollection(Properties.New(Names.Condition));
    }
    else
    {
      _condition.Clear();
    }

    // A null argument leaves the collection empty, so Condition() then returns null.
    if (condition != null)
    {
      _condition.Add(condition);
    }

    return this;
  }

  [Bindable(true)]
  [PathEditor(nameof(EntityDef))]
  public string To() => Properties.String(Names.To);

  public Intake To(string to)
  {
    Properties.String(Names.To, to);
    return this;
  }

  /// <summary>
  /// ToPath and FromPath are stored under their own keys, separate from To and From.
  /// </summary>
  [Bindable(true)]
  public string ToPath() => Properties.String("ToPath");
  public Intake ToPath(string to)
  {
    Properties.String("ToPath", to);
    return this;
  }

  [Bindable(true)]
  public string FromPath() => Properties.String(Names.FromPath);
  public Intake FromPath(string fromPath)
  {
    Properties.String(Names.FromPath, fromPath);
    return this;
  }

  [Bindable(true)]
  [PathEditor(nameof(EntityDef))]
  public string From() => Properties.String(Names.From);

  public Intake From(string from)
  {
    Properties.String(Names.From, from);
    return this;
  }

  /// <summary>
  /// Function has no Bindable attribute and uses a literal key.
  /// </summary>
  public string Function() => Properties.String("Function");

  public Intake Function(string function)
  {
    Properties.String("Function", function);
    return this;
  }

  [Bindable(true)]
  [EntityDefEditor(true, true)]
  public string EntityDef() => Properties.String(Names.EntityDef);

  public Intake EntityDef(string entityDef)
  {
    Properties.String(Names.EntityDef, entityDef);
    return this;
  }

  /// <summary>
  /// Stored under the key FromType, not IntakeFromType, and an unset value reads as
  /// IntakeFromType.Default.
  /// </summary>
  [Bindable(true)]
  public IntakeFromType IntakeFromType() => Properties.EnumOrDefault(Names.FromType, visual.IntakeFromType.Default);

  public Intake IntakeFromType(IntakeFromType fromType)
  {
    Properties.Enum(Names.FromType, fromType);
    return this;
  }

  [Bindable(true)]
  [DocumentSourceEditor]
  public string DocumentSource() => Properties.String(Names.DocumentSource);

  public Intake DocumentSource(string documentSource)
  {
    Properties.String(Names.DocumentSource, documentSource);
    return this;
  }

  /// <summary>
  /// Cached document source, filled by the setter or, on load, for Entity or File definitions.
  /// </summary>
  private DocumentSource _documentSource;

  [Bindable(false)]
  public DocumentSource? DocumentSourceDefinition()
  {
    return _documentSource;
  }

  /// <summary>
  /// The argument must not be null, because its Properties are read to store them under
  /// DocumentSourceDefinition.
  /// </summary>
  public Intake DocumentSourceDefinition(DocumentSource documentSource)
  {
    _documentSource = documentSource;
    Properties.Properties(Names.DocumentSourceDefinition, documentSource.Properties);
    return this;
  }

  /// <summary>
  /// Defaults to IntakeType.Log when nothing is stored.
  /// </summary>
  [Bindable(true)]
  public IntakeType IntakeType() => Properties.EnumOrDefault(Names.IntakeType, visual.IntakeType.Log);

  public Intake IntakeType(IntakeType type)
  {
    Properties.Enum(Names.IntakeType, type);
    return this;
  }

  /// <summary>
  /// Ensures the mappings collection exists before appending, so the first mapping creates the
  /// Mappings entry.
  /// </summary>
  public Intake Mapping(Mapping mapping)
  {
    createMappings();
    _mappings!.Add(mapping);
    return this;
  }

  /// <summary>
  /// Null until the first mapping is added, Prepare runs, or Mappings properties are loaded.
  /// </summary>
  private MappingCollection? _mappings;

  /// <summary>
  /// Returns an empty ordered set instead of null when no mappings exist.
  /// </summary>
  [Bindable(true)]
  public IOrdered<Mapping> Mappings() => _mappings ?? OrderedHelper<Mapping>.Empty;

  private IntakeMatch _match;

  [Bindable(true)]
  public IntakeMatch Match() => _match;

  /// <summary>
  /// Caches the match and stores its properties under Match, and a null match passes null
  /// properties.
  /// </summary>
  public Intake Match(IntakeMatch match)
  {
    _match = match;
    Properties.Properties(Names.Match, match?.Properties);
    return this;
  }

  private Import _import;

  [Bindable(true)]
  
  public Import Import() => _import;

  public Intake Import(Import import)
  {
    _import = import;
    Properties.Properties("Import", import?.Properties);
    return this;
  }

  /// <summary>
  /// An unset scope reads as PartitionScope.DomainPartition.
  /// </summary>
  [Bindable(true)]
  public PartitionScope Scope() => Properties.EnumOrDefault(Names.Scope, PartitionScope.DomainPartition);

  public Intake Scope(PartitionScope scope)
  {
    Properties.Enum(Names.Scope, scope);
    return this;
  }

  /// <summary>
  /// Defaults to false when absent.
  /// </summary>
  [Bindable(false)]
  public bool DisableEntityDefValidation() => Properties.BoolOrDefault("DisableEntityDefValidation", false).GetValueOrDefault();

  public Intake DisableEntityDefValidation(bool disableEntityDefValidation)
  {
    Properties.Bool("DisableEntityDefValidation", disableEntityDefValidation);
    return this;
  }

  private IntakeSelectValidation _selectValidation;
  [Bindable(true)]
  public IntakeSelectValidation SelectValidation() => _selectValidation;

  public Intake SelectValidation(IntakeSelectValidation selectValidation)
  {
    _selectValidation = selectValidation;
    Properties.Properties("SelectValidation", selectValidation?.Properties);
    return this;
  }

  /// <summary>
  /// Defaults to true, because the default passed in is true and a null result is also mapped to
  /// true.
  /// </summary>
  [Bindable(false)]
  public bool UseIsSelectableCheck() => Properties.BoolOrDefault("UseIsSelectableCheck", true) ?? true;

  public Intake UseIsSelectableCheck(bool useIsSelectableCheck)
  {
    Properties.Bool("UseIsSelectableCheck", useIsSelectableCheck);
    return this;
  }


  /// <summary>
  /// Filled only from stored Explicits properties on load, and Explicits() returns an empty set
  /// otherwise.
  /// </summary>
  private ExplicitCollection? _explicits;

  public IOrdered<Explicit> Explicits() => _explicits ?? OrderedHelper<Explicit>.Empty;

  /// <summary>
  /// Returns bool? and passes no default, unlike the other flags here.
  /// </summary>
  public bool? ShowSelectAll() => Properties.BoolOrDefault("ShowSelectAll");

  public Intake ShowSelectAll(bool? show)
  {
    Properties.Bool("ShowSelectAll", show);
    return this;
  }

  public Intake() : base(Names.Intake)
  {
  }

  public Intake(PropertyCollection properties) : base(properties)
  {
  }

  /// <summary>
  /// Base culturization runs first, then the label and, when present, the select-validation message
  /// are tokenized.
  /// </summary>
  protected override void culturize(Func<string, string> tokenizer)
  {
    base.culturize(tokenizer);
    this.Label(tokenizer(this.Label()));
    _selectValidation?.Culturize(tokenizer);
  }

  /// <summary>
  /// Each nested part is rebuilt only when its key is present, except duplicates, which always gets
  /// an instance.
  /// </summary>
  protected override void onPropertiesSet()
  {
    base.onPropertiesSet();
    var mappingsProperties = Properties.Properties(Names.Mappings);
    if (mappingsProperties != null)
    {
      _mappings = new MappingCollection(mappingsProperties);
    }
    var conditionProperties = Properties.Properties(Names.Condition);
    if (conditionProperties != null)
    {
      _condition = new ConditionCollection(conditionProperties);
    }
    var visibleWhenProperties = Properties.Properties(Names.VisibleWhen);
    if (visibleWhenProperties != null)
    {
      _visibleWhenConditions = new ConditionCollection(visibleWhenProperties);
    }

    // The definition's PropertyName picks the concrete source: Entity gives an
    // EntityDocumentSource and File a FileDocumentSource, while any other name leaves the cache
    // unset. Going through the setter also stores the properties again under
    // DocumentSourceDefinition.
    var documentSourceDefProprties = Properties.Properties(Names.DocumentSourceDefinition);
    if(documentSourceDefProprties != null)
    {
      switch (documentSourceDefProprties.PropertyName)
      {
        case "Entity":
          DocumentSourceDefinition(new EntityDocumentSource(documentSourceDefProprties));
          break;
        case "File":
          DocumentSourceDefinition(new FileDocumentSource(documentSourceDefProprties));
          break;
      }
    }
    var duplicateProperties = Properties.Properties("Duplicates");
    if (duplicateProperties != null)
    {
      _duplicates = new Duplicates(duplicateProperties);
    }
    else
    {
      // Duplicates is always non-null after loading.
      _duplicates = new Duplicates();
    }

    var matchProperties = Properties.Properties(Names.Match);
    if(matchProperties != null)
    {
      _match = new IntakeMatch(matchProperties);
    }

    var importProperties = Properties.Properties("Import");
    if (importProperties != null)
    {
      _import = new Import(importProperties);
    }

    var selectValidationProperties = Properties.Properties("SelectValidation");
    if(selectValidationProperties != null)
    {
      _selectValidation = new IntakeSelectValidation(selectValidationProperties);
    }

    var explicitProperties = Properties.Properties("Explicits");
    if(explicitProperties != null)
    {
      _explicits = new ExplicitCollection(explicitProperties);
    }
   
  }

  /// <summary>
  /// Creates the Mappings entry only once, so repeated calls have no further effect.
  /// </summary>
  private void createMappings()
  {
    if (_mappings == null)
    {
      _mappings = new MappingCollection(Properties.New(Names.Mappings));
    }
  }

  /// <summary>
  /// Preparing for a build guarantees that Mappings has a backing collection, even when it is
  /// empty.
  /// </summary>
  void IBuild.Prepare()
  {
    createMappings();
  }

  /// <summary>
  /// Empty here, a virtual hook that subclasses can override.
  /// </summary>
  public virtual void Datatize(EntityDef entityDef, EntityDefAttribute? entityDefAttribute, EntityDef? entityDefAttributeEntityDef)
  {
  }
}

/// <summary>
/// Collection of intakes, where both constructors pass createIntake so that stored entries are
/// materialized as Intake objects.
/// </summary>
public class IntakeCollection : PropertiedCollection<Intake>
{
  public IntakeCollection(string name) : base(name, createIntake)
  {
  }

  public IntakeCollection(PropertyCollection properties) : base(properties, createIntake)
  {
  }

  static Intake createIntake(PropertyCollection properties)
  {
    return new Intake(properties);
  }
}
