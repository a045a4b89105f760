/*
 * Defines one mapping rule of a hub definition as a typed view over a property collection, with
 * settings for the source value (From, FromType, FromPath), the target (To, ToExpression), and
 * options such as conditions, filtering, output, nested mappings and a part reference. Plain
 * values are read and written straight through Properties under the keys in Names. Complex
 * settings are cached in wrapper fields, and each setter also attaches the wrapper's own property
 * collection under its key, so the wrapper and the stored data stay in step. When a property
 * collection is set, onPropertiesSet rebuilds those wrapper fields from whatever nested
 * collections are stored.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.embeddedworksheet;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using EditorAttribute = alnevan.galnelio.resourcebuilder.attribute.EditorAttribute;

namespace alnevan.galnelio.hub.definition.mapping
{
   /// <summary>
   /// The display label template refers to the From and To properties by name, so renaming either
   /// accessor pair also affects how a mapping is labelled.
   /// </summary>
   [Bindable(true)]
   [FormattedDisplayLabel("[From] -> [To]")]
   public class Mapping : Propertied, IAppPartReference
   {
      #region Constants

      /// <summary>
      /// Storage keys in Properties; changing a value changes which stored entry is read and
      /// written, so data saved under the old key would no longer be found.
      /// </summary>
      private static class Names
      {
         public const string Mapping = "Mapping";
         public const string From = "From";
         public const string To = "To";
         public const string MapDef = "MapDef";
         public const string ReferenceType = "ReferenceType";
         public const string ToText = "ToText";
         public const string FromText = "FromText";
         public const string FromType = "FromType";
         public const string DistinctPath = "DistinctPath";
         public const string DistinctFromPath = "DistinctFromPath";
         public const string AppliesWhen = "AppliesWhen";
         public const string Condition = "Condition";
         public const string ToCondition = "ToCondition";
         public const string Entity = "Entity";
         public const string Match = "Match";
         public const string Filter = "Filter";
         public const string FromItemsCondition = "FromItemsCondition";
         public const string ToItemsCondition = "ToItemsCondition";
         public const string Output = "Output";
         public const string Integer = "Integer";
         public const string Source = "Source";
         public const string ContextSource = "ContextSource";
         public const string Text = "Text";
         public const string Mappings = "Mappings";
         public const string DisableAutoMap = "DisableAutoMap";
         public const string DoNotMapEmptyValues = "DoNotMapEmptyValues";
         public const string DoNotMapInternalMarkups = "DoNotMapInternalMarkups";
         public const string CopyAccessLevel = "CopyAccessLevel";
         public const string ForceLink = "ForceLink";
      }
      #endregion

      #region Fields

      /// <summary>
      /// Nested child mappings; stays null until AddMapping or onPropertiesSet creates it.
      /// </summary>
      private MappingCollection _mappings;
      private MappingFilter _filter;
      private MappingOutput _output;
      private MappingInteger _integer;
      private MappingSource _source;
      private MappingContextSource _contextSource;
      private EmbeddedWorksheetMapping _worksheet;
      /// <summary>
      /// Protected rather than private, so derived classes can reach these cached wrappers
      /// directly; each one mirrors the nested collection stored under its key.
      /// </summary>
      protected MappingToText _toText;
      protected MappingFromText _fromText;
      /// <summary>
      /// Each of these four collections holds at most one condition when filled through its setter,
      /// because every setter clears the collection before adding.
      /// </summary>
      private ConditionCollection _conditions;
      private ConditionCollection _fromItemsCondition;
      private ConditionCollection _toItemsCondition;
      private ConditionCollection _toConditions;
      protected MappingEntity _entity;
      protected Match _match;
      private PartsReference _partReference;

      #endregion

      #region Accessors

      /// <summary>
      /// Returns the cached worksheet wrapper, which is null until it is set or rebuilt from a
      /// stored "Worksheet" collection.
      /// </summary>
      [Bindable(true)]
      public EmbeddedWorksheetMapping Worksheet()
      {
         return _worksheet;
      }

      public Mapping Worksheet(EmbeddedWorksheetMapping worksheet)
      {
         _worksheet = worksheet;
         // The literal "Worksheet" key must match the one read back in onPropertiesSet, or a
         // reloaded mapping would lose its worksheet.
         Properties.Properties("Worksheet", worksheet == null ? null : worksheet.Properties);
         return this;
      }

      /// <summary>
      /// Four editors are declared for the same value; IsFromEditorVisible, named in the visibility
      /// attribute together with FromType, picks which of them applies.
      /// </summary>
      [Bindable(true)]
      [PathEditor]
      [QueryEditor]
      [ExpressionEditor]
      [VariableEditor]
      [EditorVisibilityCondition("IsFromEditorVisible", "FromType", false)]
      public string From()
      {
         return Properties.String(Names.From);
      }

      public Mapping From(string from)
      {
         Properties.String(Names.From, from);
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      public string To()
      {
         return Properties.String(Names.To);
      }

      public Mapping To(string to)
      {
         Properties.String(Names.To, to);
         return this;
      }

      /// <summary>
      /// Stored under a literal key that is not in Names; it is a plain string with no wrapper and
      /// is not rebuilt in onPropertiesSet.
      /// </summary>
      public string ToExpression()
      {
         return Properties.String("ToExpression");
      }

      public Mapping ToExpression(string toExpression)
      {
         Properties.String("ToExpression", toExpression);
         return this;
      }

      /// <summary>
      /// When nothing is stored, MappingFromType.Default is returned, and for the Default type
      /// IsFromEditorVisible shows the path editor.
      /// </summary>
      [Bindable(true)]
      public MappingFromType FromType()
      {
         return Properties.EnumOrDefault(Names.FromType, MappingFromType.Default);
      }

      public Mapping FromType(MappingFromType fromType)
      {
         Properties.Enum(Names.FromType, fromType);
         return this;
      }

      /// <summary>
      /// Literal "FromPath" key on the mapping itself; MappingSource keeps its own FromPath inside
      /// the nested Source collection, which is a separate value.
      /// </summary>
      [Bindable(true)]
      [PathEditor]
      public string FromPath()
      {
         return Properties.String("FromPath");
      }

      public Mapping FromPath(string fromPath)
      {
         Properties.String("FromPath", fromPath);
         return this;
      }

      /// <summary>
      /// Falls back to EntityReferenceType.Default when the key is absent.
      /// </summary>
      [Bindable(true)]
      public EntityReferenceType ReferenceType()
      {
         return Properties.EnumOrDefault(Names.ReferenceType, EntityReferenceType.Default);
      }

      public Mapping ReferenceType(EntityReferenceType referenceType)
      {
         Properties.Enum(Names.ReferenceType, referenceType);
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      public string DistinctPath()
      {
         return Properties.String(Names.DistinctPath);
      }

      public Mapping DistinctPath(string path)
      {
         Properties.String(Names.DistinctPath, path);
         return this;
      }

      [Bindable(true)]
      [PathEditor]
      public string DistinctFromPath()
      {
         return Properties.String(Names.DistinctFromPath);
      }

      public Mapping DistinctFromPath(string path)
      {
         Properties.String(Names.DistinctFromPath, path);
         return this;
      }

      [Bindable(true)]
      [MapDefEditor]
      public string MapDef()
      {
         return Properties.String(Names.MapDef);
      }

      public Mapping MapDef(string mapDef)
      {
         Properties.String(Names.MapDef, mapDef);
         return this;
      }

      [Bindable(true)]
      public MappingToText ToText()
      {
         return _toText;
      }

      /// <summary>
      /// Unlike most setters here this returns void, so it cannot be chained; passing null stores
      /// null under ToText and clears the cached wrapper.
      /// </summary>
      public void ToText(MappingToText toText)
      {
         _toText = toText;
         Properties.Properties(Names.ToText, toText == null ? null : toText.Properties);
      }

      [Bindable(true)]
      public MappingFromText FromText()
      {
         return _fromText;
      }

      public void FromText(MappingFromText fromText)
      {
         _fromText = fromText;
         Properties.Properties(Names.FromText, fromText == null ? null : fromText.Properties);
      }

      /// <summary>
      /// Returns the first condition in the collection, or null when the collection was never
      /// created or has been emptied.
      /// </summary>
      [Bindable(true)]
      public Condition Condition()
      {
         var c = _conditions;
         return c == null ? null : c.FirstOrDefault();
      }

      public Mapping Condition(Condition condition)
      {
         // Clearing first keeps the single-condition rule: setting null empties the collection but
         // keeps it, so the getter then returns null through FirstOrDefault.
         _conditions?.Clear();
         if (condition != null)
         {
            if (_conditions == null)
               _conditions = new ConditionCollection(Properties.New(Names.Condition));

            _conditions.Add(condition);
         }
         return this;
      }

      /// <summary>
      /// Same single-condition pattern as Condition, stored under the FromItemsCondition key.
      /// </summary>
      [Bindable(true)]
      public Condition FromItemsCondition()
      {
         var c = _fromItemsCondition;
         return c == null ? null : c.FirstOrDefault();
      }

      public Mapping FromItemsCondition(Condition fromItemsCondition)
      {
         _fromItemsCondition?.Clear();
         if (fromItemsCondition != null)
         {
            if (_fromItemsCondition == null)
               _fromItemsCondition = new ConditionCollection(Properties.New(Names.FromItemsCondition));

            _fromItemsCondition.Add(fromItemsCondition);
         }
         return this;
      }

      /// <summary>
      /// Same single-condition pattern as Condition, stored under the ToItemsCondition key.
      /// </summary>
      [Bindable(true)]
      public Condition ToItemsCondition()
      {
         var c = _toItemsCondition;
         return c == null ? null : c.FirstOrDefault();
      }

      public Mapping ToItemsCondition(Condition toItemsCondition)
      {
         _toItemsCondition?.Clear();
         if (toItemsCondition != null)
         {
            if (_toItemsCondition == null)
               _toItemsCondition = new ConditionCollection(Properties.New(Names.ToItemsCondition));

            _toItemsCondition.Add(toItemsCondition);
         }
         return this;
      }

      /// <summary>
      /// Same single-condition pattern as Condition, stored under the ToCondition key, which is
      /// spelled in the singular while its field name is plural.
      /// </summary>
      [Bindable(true)]
      public Condition ToCondition()
      {
         var c = _toConditions;
         return c == null ? null : c.FirstOrDefault();
      }

      public Mapping ToCondition(Condition toCondition)
      {
         _toConditions?.Clear();
         if (toCondition != null)
         {
            if (_toConditions == null)
               _toConditions = new ConditionCollection(Properties.New(Names.ToCondition));

            _toConditions.Add(toCondition);
         }
         return this;
      }

      [Bindable(true)]
      public MappingFilter Filter()
      {
         return _filter;
      }

      /// <summary>
      /// The filter's property collection is attached before the field is updated; passing null
      /// passes null for the Filter key.
      /// </summary>
      public Mapping Filter(MappingFilter filter)
      {
         Properties.Properties(Names.Filter, filter == null ? null : filter.Properties);
         _filter = filter;
         return this;
      }

      [Bindable(true)]
      public MappingOutput Output()
      {
         return _output;
      }

      public Mapping Output(MappingOutput value)
      {
         Properties.Properties(Names.Output, value == null ? null : value.Properties);
         _output = value;
         return this;
      }

      [Bindable(true)]
      public MappingSource Source()
      {
         return _source;
      }

      public Mapping Source(MappingSource value)
      {
         Properties.Properties(Names.Source, value == null ? null : value.Properties);
         _source = value;
         return this;
      }

      [Bindable(true)]
      public MappingContextSource ContextSource()
      {
         return _contextSource;
      }

      public Mapping ContextSource(MappingContextSource contextSource)
      {
         Properties.Properties(Names.ContextSource, contextSource == null ? null : contextSource.Properties);
         _contextSource = contextSource;
         return this;
      }

      /// <summary>
      /// Defaults to AppliesWhenType.Always when no value is stored.
      /// </summary>
      [Bindable(true)]
      public AppliesWhenType AppliesWhen()
      {
         return Properties.EnumOrDefault(Names.AppliesWhen, AppliesWhenType.Always);
      }

      public Mapping AppliesWhen(AppliesWhenType type)
      {
         Properties.Enum(Names.AppliesWhen, type);
         return this;
      }

      /// <summary>
      /// The nullable result is passed through unchanged, so callers have to handle null
      /// themselves; ForceLink, by contrast, turns null into false.
      /// </summary>
      [Bindable(true)]
      public bool? DisableAutoMap()
      {
         return Properties.BoolOrDefault(Names.DisableAutoMap);
      }

      public Mapping DisableAutoMap(bool? disableAutoMap)
      {
         Properties.Bool(Names.DisableAutoMap, disableAutoMap);
         return this;
      }

      [Bindable(true)]
      public bool? CopyAccessLevel()
      {
         return Properties.BoolOrDefault(Names.CopyAccessLevel);
      }

      public Mapping CopyAccessLevel(bool? copyAccessLevel)
      {
         Properties.Bool(Names.CopyAccessLevel, copyAccessLevel);
         return this;
      }

      [Bindable(true)]
      public bool? DoNotMapEmptyValues()
      {
         return Properties.BoolOrDefault(Names.DoNotMapEmptyValues);
      }

      public Mapping DoNotMapEmptyValues(bool? doNotMapEmptyValues)
      {
         Properties.Bool(Names.DoNotMapEmptyValues, doNotMapEmptyValues);
         return this;
      }

      [Bindable(true)]
      public bool? DoNotMapInternalMarkups()
      {
         return Properties.BoolOrDefault(Names.DoNotMapInternalMarkups);
      }

      public Mapping DoNotMapInternalMarkups(bool? doNotMapInternals)
      {
         Properties.Bool(Names.DoNotMapInternalMarkups, doNotMapInternals);
         return this;
      }

      /// <summary>
      /// Null or missing is reported as false, while the setter still accepts a nullable value.
      /// </summary>
      [Bindable(true)]
      public bool ForceLink()
      {
         return Properties.BoolOrDefault(Names.ForceLink) ?? false;
      }

      public Mapping ForceLink(bool? froceLink)
      {
         Properties.Bool(Names.ForceLink, froceLink);
         return this;
      }

      [Bindable(true)]
      public MappingEntity Entity()
      {
         return _entity;
      }

      /// <summary>
      /// Returns void like the ToText and FromText setters, so it cannot be chained.
      /// </summary>
      public void Entity(MappingEntity entity)
      {
         _entity = entity;
         Properties.Properties(Names.Entity, entity == null ? null : entity.Properties);
      }

      [Bindable(true)]
      public Match Match()
      {
         return _match;
      }

      public Mapping Match(Match match)
      {
         _match = match;
         Properties.Properties(Names.Match, match == null ? null : match.Properties);
         return this;
      }

      public MappingInteger Integer()
      {
         return _integer;
      }

      [Bindable(true)]
      public Mapping Integer(MappingInteger integer)
      {
         _integer = integer;
         Properties.Properties(Names.Integer, integer == null ? null : integer.Properties);
         return this;
      }

      /// <summary>
      /// True if either IsInitialValue or the obsolete SuppressModified flag is stored as true,
      /// with a missing value counted as false. For example, IsInitialValue unset and
      /// SuppressModified true gives true.
      /// </summary>
      [Bindable(true)]
      public bool IsInitialValue()
      {
         var result = Properties.BoolOrDefault("IsInitialValue", false) ?? false;
         return result || (Properties.BoolOrDefault("SuppressModified", false) ?? false);
      }

      /// <summary>
      /// Writes only IsInitialValue, so if SuppressModified is true, passing false here still
      /// leaves the getter returning true.
      /// </summary>
      public Mapping IsInitialValue(bool isInitialValue)
      {
         Properties.Bool("IsInitialValue", isInitialValue);
         return this;
      }

      /// <summary>
      /// Still read by IsInitialValue, so a value written here continues to affect that getter.
      /// </summary>
      [Obsolete]
      public Mapping SuppressModified(bool suppressModified)
      {
         Properties.Bool("SuppressModified", suppressModified);
         return this;
      }

      /// <summary>
      /// Creates the nested collection on demand, then appends the child mapping to it.
      /// </summary>
      public Mapping AddMapping(Mapping mapping)
      {
         createMappings();
         _mappings.Add(mapping);
         return this;
      }

      private void createMappings()
      {
         if (_mappings == null)
            _mappings = new MappingCollection(Properties.New(Names.Mappings));
      }

      /// <summary>
      /// Does nothing if no nested mapping was ever added or loaded.
      /// </summary>
      public Mapping RemoveMapping(Mapping mapping)
      {
         _mappings?.Remove(mapping);
         return this;
      }

      /// <summary>
      /// Returns a shared empty ordered set instead of null, so callers can enumerate it without a
      /// null check.
      /// </summary>
      [Bindable(true)]
      public IOrdered<Mapping> Mappings()
      {
         var result = _mappings;
         return result == null ? OrderedHelper<Mapping>.Empty : result;
      }

      public PartsReference PartReference()
      {
         return _partReference;
      }

      public Mapping PartReference(PartsReference partReference)
      {
         // Literal "PartReference" key, which must match the key onPropertiesSet reads.
         Properties.Properties("PartReference", partReference == null ? null : partReference.Properties);
         _partReference = partReference;
         return this;
      }

      #endregion

      #region Construction

      /// <summary>
      /// Starts a new, empty mapping whose property collection is named "Mapping".
      /// </summary>
      public Mapping()
         : base(Names.Mapping)
      {
      }

      /// <summary>
      /// Wraps an existing property collection; the wrapper fields are filled in by
      /// onPropertiesSet.
      /// </summary>
      public Mapping(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      /// <summary>
      /// For every nested collection found under a known key, builds a fresh wrapper over it and
      /// caches it in the matching field. A key that is absent leaves that field as it was, so
      /// missing sections read back as null on a newly built mapping.
      /// </summary>
      protected override void onPropertiesSet()
      {
         base.onPropertiesSet();

         var text = Properties.Properties(Names.ToText);
         if (text != null)
            _toText = new MappingToText(text);

         var fromText = Properties.Properties(Names.FromText);
         if (fromText != null)
            _fromText = new MappingFromText(fromText);

         var conditionCollection = Properties.Properties(Names.Condition);
         if (conditionCollection != null)
            _conditions = new ConditionCollection(conditionCollection);

         var toCondition = Properties.Properties(Names.ToCondition);
         if (toCondition != null)
            _toConditions = new ConditionCollection(toCondition);

         var fromItemsCondition = Properties.Properties(Names.FromItemsCondition);
         if (fromItemsCondition != null)
            _fromItemsCondition = new ConditionCollection(fromItemsCondition);

         var toItemsCondition = Properties.Properties(Names.ToItemsCondition);
         if (toItemsCondition != null)
            _toItemsCondition = new ConditionCollection(toItemsCondition);

         var entity = Properties.Properties(Names.Entity);
         if (entity != null)
            _entity = new MappingEntity(entity);

         var match = Properties.Properties(Names.Match);
         if (match != null)
            _match = new Match(match);

         var filter = Properties.Properties(Names.Filter);
         if (filter != null)
            _filter = new MappingFilter(filter);

         var output = Properties.Properties(Names.Output);
         if (output != null)
            _output = new MappingOutput(output);

         var integer = Properties.Properties(Names.Integer);
         if (integer != null)
            _integer = new MappingInteger(integer);

         var source = Properties.Properties(Names.Source);
         if (source != null)
            _source = new MappingSource(source);

         // Child mappings are wrapped through MappingCollection, which builds each child with the
         // same constructor, so nested mappings are restored at every depth.
         var mappingsProperties = Properties.Properties(Names.Mappings);
         if (mappingsProperties != null)
            _mappings = new MappingCollection(mappingsProperties);

         var partReference = Properties.Properties("PartReference");
         if (partReference != null)
            _partReference = new PartsReference(partReference);

         var contextSource = Properties.Properties(Names.ContextSource);
         if (contextSource != null)
            _contextSource = new MappingContextSource(contextSource);

         var worksheet = Properties.Properties("Worksheet");
         if (worksheet != null)
            _worksheet = new EmbeddedWorksheetMapping(worksheet);
      }

      /// <summary>
      /// String concatenation turns a null into empty text, so From "a", To "b" and no MapDef give
      /// "From: a To: b MapDef: ".
      /// </summary>
      public override string ToString()
      {
         return "From: " + From() + " To: " + To() + " MapDef: " + MapDef();
      }

      /// <summary>
      /// Decides which editor on From applies for the current FromType. For example, FromType Query
      /// shows only the query editor, and Default, Source or EventSource show the path editor.
      /// </summary>
      private bool IsFromEditorVisible(EditorAttribute editorAttribute)
      {
         if (editorAttribute is PathEditorAttribute)
         {
            return FromType() == MappingFromType.Default || FromType() == MappingFromType.Source || FromType() == MappingFromType.EventSource;
         }
         if (editorAttribute is QueryEditorAttribute)
         {
            return FromType() == MappingFromType.Query;
         }
         if (editorAttribute is ExpressionEditorAttribute)
         {
            return FromType() == MappingFromType.Expression;
         }
         if (editorAttribute is VariableEditorAttribute)
         {
            return FromType() == MappingFromType.Variable;
         }
         // Any other kind of editor is always hidden.
         return false;
      }
   }
}
