/*
 * Describes a whole view: its title, header, footer, validation, instructions, data links,
 * behaviors, variables, directives, explicits, tagging and several flags, all kept in one property
 * collection. Each child is held twice, as a cached wrapper field and as a keyed entry in the
 * properties. Setters and add methods update both, and onPropertiesSet rebuilds each cache whose
 * entry is present. Collections are built lazily by the create methods, either on the first add or
 * when IBuild.Prepare asks for all of them at once, and their getters return an empty sequence
 * until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.datalink;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.visual.behavior;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;
  [Bindable(true)]
  [IsCollection(CollectionFilterTypes = new[] {typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef)})]
  public class ViewDef : Visual<ViewDef>, IBuild, IDirectiveContainer, IDataLinkContainer
  {
    // Each collection field stays null until the first add, until Prepare runs, or until
    // onPropertiesSet finds its key.
    private DataLinkCollection _dataLinks;
    private VisualBehaviorCollection _behaviors;
    private InstructionCollection _instructions;

    private VariableCollection _variables;

    private DirectiveCollection _directives;

    private ExplicitCollection _explicits;

    private PropertiedCollection<Tagging> _tagging;
    // Single child objects that stay null until a setter or onPropertiesSet assigns them.
    private Header _header;
    private Footer _footer;
    private ValidationDef _validation;
    private ViewDefInternal _viewDefInternal;

    public override string Type
    {
      get { return Names.ViewDef; }
    }

    [Bindable(true)]
    [LabelEditor]
    public string Title()
    {
      return Properties.String(Names.Title);
    }

    public ViewDef Title(string title)
    {
      Properties.String(Names.Title, title);
      return this;
    }
   
    [Bindable(true)]
    public IOrdered<Instruction> Instructions()
    {
      // Returns OrderedHelper's Empty sequence while no instructions exist, so reading never
      // creates the collection.
      return _instructions ?? OrderedHelper<Instruction>.Empty;
    }

    public ViewDef Instruction(Instruction instruction)
    {
      // Creates the collection on first use so the instruction lands in a keyed Instructions
      // entry.
      createInstructions();
      _instructions.Add(instruction);
      return this;
    }
    
    [Bindable(true)]
    public Header Header()
    {
      return _header;
    }

    public ViewDef Header(Header header)
    {
      _header = header;
      // Keeps the header's collection under the Header key; passing null clears the cached header
      // and passes null for the stored entry.
      Properties.Properties(Names.Header, header?.Properties);
      return this;
    }
    
    [Bindable(true)]
    public Footer Footer()
    {
      return _footer;
    }

    public ViewDef Footer(Footer footer)
    {
      _footer = footer;
      Properties.Properties(Names.Footer, footer?.Properties);
      return this;
    }

    public override IEnumerable<Visual> AllVisuals()
    {
      // Header and footer are appended after the base visuals, header first, and each is skipped
      // when null. Example: with only a footer set, the result is the base visuals followed by the
      // footer.
      IEnumerable<Visual> all = base.AllVisuals();
      all = _header == null ? all : all.Concat(new[] {_header});
      all = _footer == null ? all : all.Concat(new[] {_footer});
      return all;
    }
    
    [Bindable(true)]
    public IOrdered<DataLink> DataLinks()
    {
      return _dataLinks ?? OrderedHelper<DataLink>.Empty;
    }

    public ViewDef DataLink(DataLink dataLink)
    {
      createDataLinks();
      _dataLinks.Add(dataLink);
      return this;
    }
    
    [Bindable(true)]
    public IOrdered<VisualBehavior> Behaviors()
    {
      return _behaviors ?? OrderedHelper<VisualBehavior>.Empty;
    }

    public ViewDef Behavior(VisualBehavior behavior)
    {
      createBehaviors();
      _behaviors.Add(behavior);
      return this;
    }
    
    [Bindable(true)]
    [PropertyName(Names.Validation)]
    public ValidationDef Validation()
    {
      return _validation;
    }

    public ViewDef Validation(ValidationDef validation)
    {
      _validation = validation;
      Properties.Properties(Names.Validation, validation?.Properties);
      return this;
    }
    
    [Bindable(true)]
    public IOrdered<Variable> Variables()
    {
      return _variables ?? OrderedHelper<Variable>.Empty;
    }

    public ViewDef Variable(Variable variable)
    {
      createVariables();
      _variables.Add(variable);
      return this;
    }
    
    [Bindable(true)]
    public IOrdered<Directive> Directives()
    {
      return _directives ?? OrderedHelper<Directive>.Empty;
    }

    public ViewDef Directive(Directive directive)
    {
      createDirectives();
      _directives.Add(directive);
      return this;
    }

    #region Section Navigation
    [Bindable(true)]
    public bool DisableSectionNavigation()
    {
      // An unset key reads as false. This key is a string literal, as are the keys for layout
      // priority, source document entity, explicits and internal settings.
      return Properties.BoolOrDefault("DisableSectionNavigation") ?? false;

    }
    public ViewDef DisableSectionNavigation(bool disableSectionNavigation)
    {
      Properties.Bool("DisableSectionNavigation", disableSectionNavigation);
      return this;

    }
    #endregion
    #region Explicits
    [Bindable(true)]
    public IOrdered<Explicit> Explicits()
    {
      return _explicits ?? OrderedHelper<Explicit>.Empty;
    }

    public ViewDef ClearExplicits()
    {
      // Empties an existing collection and keeps it; before any explicit was added this does
      // nothing.
      _explicits?.Clear();
      return this;
    }
    
    public ViewDef DataExplicits(params string[] paths)
    {
      // Forwards the array as a sequence so both overloads share one loop.
      return DataExplicits(paths as IEnumerable<string>);
    }
    
    public ViewDef DataExplicits(IEnumerable<string> paths)
    {
      // Null or empty paths are skipped. Example: DataExplicits("a", "", null, "b") adds two
      // DataExplicits, for "a" and "b". A null sequence makes the foreach throw
      // NullReferenceException.
      foreach (var path in paths)
      {
        if (!string.IsNullOrEmpty(path))
        {
          var dataExplicit = new DataExplicit(path);
          addExplicit(dataExplicit);
        }
      }

      return this;
    }

    public ViewDef FunctionExplicit(string name, string path)
    {
      // Unlike DataExplicits, this makes no check on name or path.
      var functionExplicit = new FunctionExplicit(name, path);
      addExplicit(functionExplicit);
      return this;
    }

    public ViewDef Explicit(Explicit explicitDef)
    {
      addExplicit(explicitDef);
      return this;
    }

    private void addExplicit(Explicit explicitDef)
    {
      createExplicits();
      _explicits.Add(explicitDef);
    }

    protected void createExplicits()
    {
      if (_explicits == null)
      {
        // Built on a Properties.New entry under "Explicits", the same key that onPropertiesSet
        // reads back.
        _explicits = new ExplicitCollection(Properties.New("Explicits"));
      }
    }
    #endregion
    #region Layout Priority
    [Bindable(true)]
    public bool UseLayoutPriority()
    {
        return Properties.BoolOrDefault("UseLayoutPriority") ?? false;

    }
    public ViewDef UseLayoutPriority(bool useLayoutPriority)
    {
        Properties.Bool("UseLayoutPriority", useLayoutPriority);
        return this;

    }

    #endregion

    #region Source Document Entity
    [Bindable(true)]
    [ExpressionEditor]
    public string SourceDocumentEntity()
    {
      // Read under the literal key "SourceDocumentEntity"; the ExpressionEditor attribute marks it
      // for expression editing.
      return Properties.String("SourceDocumentEntity");

    }
    public ViewDef SourceDocumentEntity(string sourceDocumentEntity)
    {
      Properties.String("SourceDocumentEntity", sourceDocumentEntity);
      return this;

    }
    #endregion
    
    #region Internal
    [Bindable(true)]
    public ViewDefInternal Internal()
    {
      return _viewDefInternal;
    }

    public ViewDef Internal(ViewDefInternal viewDefInternal)
    {
      _viewDefInternal = viewDefInternal;
      // The internal settings' collection is added to this view's properties. A ViewDefInternal
      // made with its default constructor is named "Internal", the key that onPropertiesSet reads
      // back.
      if (viewDefInternal?.Properties != null)
      {
        Properties.Add(viewDefInternal.Properties);
      }

      return this;
    }
    #endregion

    #region Tagging

    public IEnumerable<Tagging> Tagging()
    {
      // Returns Enumerable.Empty until a tagging is added or loaded; unlike the other collection
      // getters this one is a plain IEnumerable without the Bindable attribute.
      return _tagging ?? Enumerable.Empty<Tagging>();
    }
    
    public ViewDef ClearTagging()
    {
      // Does nothing when no tagging collection exists yet.
      _tagging?.Clear();
      return this;
    }
    
    public ViewDef Tagging(Tagging tagging)
    {
      addTagging(tagging);
      return this;
    }

    private void addTagging(Tagging tagging)
    {
      createTagging();
      _tagging.Add(tagging);
    }

    #endregion
    public ViewDef() : base(Names.ViewDef)
    {
    }

    public ViewDef(PropertyCollection properties) : base(properties)
    {
    }

    protected override void culturize(Func<string, string> tokenizer)
    {
      base.culturize(tokenizer);
      // Base culturization runs first, then the title and each instruction text are replaced by
      // their tokenized form.
      Title(tokenizer(Title()));

      // Instructions() yields an empty sequence when none exist, so this loop needs no null check.
      foreach (var instruction in Instructions())
      {
        instruction.Text(tokenizer(instruction.Text()));
      }
    }

    protected override void onPropertiesSet()
    {
      // Each cached wrapper is rebuilt only when its key is present; a missing key leaves the
      // field as it was, so nothing is reset to null here.
      base.onPropertiesSet();

      var headerProp = Properties.Properties(Names.Header);
      if (headerProp != null)
      {
        _header = new Header(headerProp);
      }

      var footerProp = Properties.Properties(Names.Footer);
      if (footerProp != null)
      {
        _footer = new Footer(footerProp);
      }
      
      var dataLinksProp = Properties.Properties(Names.DataLinks);
      if (dataLinksProp != null)
      {
        _dataLinks = new DataLinkCollection(dataLinksProp);
      }
      
      var behaviorsProp = Properties.Properties(Names.Behaviors);
      if (behaviorsProp != null)
      {
        _behaviors = new VisualBehaviorCollection(behaviorsProp);
      }
      
      var validationProp = Properties.Properties(Names.Validation);
      if (validationProp != null)
      {
        _validation = new ValidationDef(validationProp);
      }
      
      var instructionsProp = Properties.Properties(Names.Instructions);
      if (instructionsProp != null)
      {
        _instructions = new InstructionCollection(instructionsProp);
      }

      var variablesProp = Properties.Properties(Names.Variables);
      if (variablesProp != null)
      {
        _variables = new VariableCollection(variablesProp);
      }

      var directivesProp = Properties.Properties(Names.Directives);
      if (directivesProp != null)
      {
        _directives = new DirectiveCollection(directivesProp);
      }

      // Explicits and Internal use literal keys, matching the strings in createExplicits and in
      // ViewDefInternal's default constructor.
      var explicitsProp = Properties.Properties("Explicits");
      if (explicitsProp != null)
      {
        _explicits = new ExplicitCollection(explicitsProp);
      }

      var taggingProp = Properties.Properties(Names.Tagging);
      if (taggingProp != null)
      {
        _tagging = new PropertiedCollection<Tagging>(taggingProp);
      }
      var viewDefInternalProp = Properties.Properties("Internal");
      if (viewDefInternalProp != null)
      {
        _viewDefInternal = new ViewDefInternal(viewDefInternalProp);
      }
    }

    private void createBehaviors()
    {
      if (_behaviors == null)
      {
        // Built on Properties.New under the same key that onPropertiesSet reads, so added
        // behaviors are stored and loaded under one key.
        _behaviors = new VisualBehaviorCollection(Properties.New(Names.Behaviors));
      }
    }

    private void createDataLinks()
    {
      if (_dataLinks == null)
      {
        _dataLinks = new DataLinkCollection(Properties.New(Names.DataLinks));
      }
    }

    private void createInstructions()
    {
      if (_instructions == null)
      {
        // Like the other create methods, this one builds the collection on a Properties.New
        // entry.
        _instructions = new InstructionCollection(Properties.New(Names.Instructions));
      }
    }

    private void createVariables()
    {
      if (_variables == null)
      {
        _variables = new VariableCollection(Properties.New(Names.Variables));
      }
    }

    private void createDirectives()
    {
      if (_directives == null)
      {
        _directives = new DirectiveCollection(Properties.New(Names.Directives));
      }
    }

    private void createTagging()
    {
      if (_tagging == null)
      {
        _tagging = new PropertiedCollection<Tagging>(Names.Tagging);
      }
    }

    void IBuild.Prepare()
    {
      // Creates each lazily built collection, so all of them exist afterwards, empty if nothing
      // was added. Header, footer, validation and internal settings are not created here.
      createBehaviors();
      createDataLinks();
      createInstructions();
      createVariables();
      createDirectives();
      createExplicits();
      createTagging();
    }
    
    // Keys shared by getters, setters, the create methods and onPropertiesSet; ViewDef is also the
    // type name and base name.
    private static class Names
    {
      public const string ViewDef = "ViewDef";
      public const string Title = "Title";
      public const string DataLinks = "DataLinks";
      public const string Header = "Header";
      public const string Footer = "Footer";
      public const string Behaviors = "Behaviors";
      public const string Validation = "Validation";
      public const string Instructions = "Instructions";
      public const string Variables = "Variables";
      public const string Directives = "Directives";
      public const string Tagging = "Tagging";
    }
  }
}
