/*
 * Builds the request that describes a partition to create, keeping every value in the inherited
 * PropertyCollection so the object can be sent and rebuilt from stored properties. Plain settings
 * such as the name, currency code, folder definition, include flags, type and state are read and
 * written directly through typed key accessors. Each setter returns the same instance, so calls
 * can be chained. Nested objects (the source partition, child create requests and extra copy
 * sources) are also cached in fields. Their setters write both the field and the properties, and
 * onPropertiesSet rebuilds the fields when an instance is built from an existing
 * PropertyCollection.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity.copy.source;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class CreatePartitionInfo : PartitionInfo
   {
      #region Constructors

      /// <summary>
      /// Starts an empty property set named by Names.CreatePartitionInfo instead of the base
      /// PartitionInfo name, through the base class's string constructor.
      /// </summary>
      public CreatePartitionInfo()
         : base(Names.CreatePartitionInfo)
      {
      }

      /// <summary>
      /// Wraps existing properties, such as received data; the nested-object fields come from
      /// onPropertiesSet, which reads them back from these properties.
      /// </summary>
      public CreatePartitionInfo(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      #region CreatePartitionInfo

      public string Name()
      {
         return Properties.String(Names.Name);
      }

      public CreatePartitionInfo Name(string name)
      {
         Properties.String(Names.Name, name);
         return this;
      }

      public string CurrencyCode()
      {
         // The key is a literal here rather than a Names constant, so renaming it means changing
         // both this getter and the setter below.
         return Properties.String("CurrencyCode");
      }

      public CreatePartitionInfo CurrencyCode(string currencyCode)
      {
         Properties.String("CurrencyCode", currencyCode);
         return this;
      }

      public string FolderHubDef()
      {
         return Properties.String(Names.FolderHubDef);
      }

      public CreatePartitionInfo FolderHubDef(string folderHubDef)
      {
         Properties.String(Names.FolderHubDef, folderHubDef);
         return this;
      }

      public bool IncludeConfiguration()
      {
         // False is passed as the default, so a request that never set this flag reads as not
         // including configuration; the other Include flags below follow the same rule.
         return Properties.BoolOrDefault(Names.IncludeConfiguration, false).Value;
      }

      public CreatePartitionInfo IncludeConfiguration(bool include)
      {
         Properties.Bool(Names.IncludeConfiguration, include);
         return this;
      }

      public bool IncludeFolders()
      {
         return Properties.BoolOrDefault(Names.IncludeFolders, false).Value;
      }

      public CreatePartitionInfo IncludeFolders(bool include)
      {
         Properties.Bool(Names.IncludeFolders, include);
         return this;
      }

      public bool IncludeFiles()
      {
         return Properties.BoolOrDefault(Names.IncludeFiles, false).Value;
      }

      public CreatePartitionInfo IncludeFiles(bool include)
      {
         Properties.Bool(Names.IncludeFiles, include);
         return this;
      }

      public bool IncludeGroups()
      {
         return Properties.BoolOrDefault(Names.IncludeGroups, false).Value;
      }

      public CreatePartitionInfo IncludeGroups(bool include)
      {
         Properties.Bool(Names.IncludeGroups, include);
         return this;
      }

      public bool IncludeDocuments()
      {
         return Properties.BoolOrDefault(Names.IncludeDocuments, false).Value;
      }

      public CreatePartitionInfo IncludeDocuments(bool include)
      {
         Properties.Bool(Names.IncludeDocuments, include);

         return this;
      }

      public PartitionItemType Type()
      {
         // Falls back to PartitionItemType.Default when no type is stored.
         return Properties.EnumOrDefault<PartitionItemType>(Names.Type, PartitionItemType.Default);
      }

      public CreatePartitionInfo Type(PartitionItemType type)
      {
         Properties.Enum(Names.Type, type);
         return this;
      }

      public PartitionItemState State()
      {
         // The state is kept under the key Names.Stage, whose text is "Stage", so stored data for
         // the state must use that key; PartitionItemState.Default is the fallback.
         return Properties.EnumOrDefault<PartitionItemState>(Names.Stage, PartitionItemState.Default);
      }

      public CreatePartitionInfo State(PartitionItemState state)
      {
         Properties.Enum(Names.Stage, state);
         return this;
      }

      /// <summary>
      /// Cached copy of the source partition; the properties under Names.Source are the stored
      /// form, and this field is what Source() returns.
      /// </summary>
      private PartitionInfo _source;

      public PartitionInfo Source()
      {
         return _source;
      }

      public CreatePartitionInfo Source(PartitionInfo source)
      {
         _source = source;
         // Writing source?.Properties keeps the stored form in step with the field; a null source
         // passes null to the property write and leaves the field null.
         Properties.Properties(Names.Source, source?.Properties);
         return this;
      }

      public CreatePartitionInfo PartitionEntityData(EntityData partitionEntityData)
      {
         // Stores the single entity as a one-element array through the shared EntityDatas helper,
         // passing both the strings key and the pack key.
         Properties.EntityDatas(Names.PartitionEntityDataStrings, Names.PartitionEntityDataPack,
                                                                          new[] { partitionEntityData });
         return this;
      }

      public EntityData PartitionEntityData()
      {
         var entityDatas = Properties.EntityDatas(Names.PartitionEntityDataStrings, Names.PartitionEntityDataPack);
         // Reads the array back and returns its first entry, or null when nothing is stored.
         return entityDatas != null ? entityDatas.FirstOrDefault() : null;
      }

      private CreatePartitionInfoCollection _createPartitionInfos;

      public IEnumerable<CreatePartitionInfo> Infos()
      {
         // Returns an empty sequence instead of null when no child request was ever added.
         return _createPartitionInfos ?? Enumerable.Empty<CreatePartitionInfo>();
      }

      public CreatePartitionInfo CreatePartition(CreatePartitionInfo createPartitionInfo)
      {
         // The collection is made only on the first add, under the Infos key that onPropertiesSet
         // later reads back.
         if (_createPartitionInfos == null)
         {
            _createPartitionInfos = new CreatePartitionInfoCollection(Properties.New(Names.Infos));
         }
         _createPartitionInfos.Add(createPartitionInfo);
         return this;
      }

      private Sources _additionalCopySources;
      public CreatePartitionInfo AdditionalCopySources(IEnumerable<Source> sources)
      {
         // Null or empty input is ignored, so no empty collection is created, and the getter then
         // still returns null.
         if (sources != null && sources.Any())
         {
            if (_additionalCopySources == null)
            {
               _additionalCopySources = new Sources(Properties.New(Names.AdditionalCopySources));
            }
            _additionalCopySources.AddRange(sources);
         }

         return this;
      }

      public IEnumerable<Source> AdditionalCopySources()
      {
         // Unlike Infos, this returns null when no source was ever added, so callers must check
         // for null.
         return _additionalCopySources;
      }

      public CreatePartitionInfo RemoveAdditionalCopySource(Source source)
      {
         // Does nothing when no source collection exists yet.
         _additionalCopySources?.Remove(source);
         return this;
      }

      #endregion

      #region Inheritance

      protected override void onPropertiesSet()
      {
         // Runs the base rebuild first, so the inherited PartitionInfo fields are restored before
         // the ones declared here.
         base.onPropertiesSet();

         // Each nested field is rebuilt only when its key is present; an absent key leaves the
         // field as it was.
         var sourceProperties = Properties.Properties(Names.Source);
         if (sourceProperties != null)
         {
            // The source comes back as a plain PartitionInfo, not a CreatePartitionInfo, whatever
            // type was passed to Source.
            _source = new PartitionInfo(sourceProperties);
         }

         // Names.Infos has the same text as the key PartitionInfo reads in base.onPropertiesSet,
         // so the same stored data also backs the base class's own Infos list, held there as plain
         // PartitionInfo objects.
         var createPartitionInfosProperties = Properties.Properties(Names.Infos);
         if (createPartitionInfosProperties != null)
         {
            _createPartitionInfos = new CreatePartitionInfoCollection(createPartitionInfosProperties);
         }

         var copy = Properties.Properties(Names.AdditionalCopySources);
         if (copy != null)
         {
            _additionalCopySources = new Sources(copy);
         }
      }

      #endregion

      #region Names

      /// <summary>
      /// Key strings for this class; the base class keeps its own Names, and Infos here has the
      /// same text as the base's Infos key.
      /// </summary>
      private static class Names
      {
         public const string CreatePartitionInfo = "CreatePartitionInfo";
         public const string Name = "Name";
         public const string Source = "Source";
         public const string IncludeConfiguration = "IncludeConfiguration";
         public const string IncludeFolders = "IncludeFolders";
         public const string IncludeFiles = "IncludeFiles";
         public const string IncludeGroups = "IncludeGroups";
         public const string IncludeDocuments = "IncludeDocuments";
         public const string Type = "Type";
         public const string Stage = "Stage";
         public const string PartitionEntityDataStrings = "EntityData";
         public const string PartitionEntityDataPack = "EntityDataPack";
         public const string Infos = "Infos";
         public const string FolderHubDef = "FolderHubDef";
         public const string AdditionalCopySources = "AdditionalCopySources";
      }

      #endregion
   }
}
