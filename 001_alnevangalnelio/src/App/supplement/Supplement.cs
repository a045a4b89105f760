/*
 * Models a Supplement as a property tree with one optional child collection per section, such as
 * entity defs, hub defs, cultures, settings, data stores and parts. When the tree is loaded,
 * onPropertiesSet wraps each section that is present in its typed collection field, and sections
 * that are absent leave their field null. Each section getter returns the field, or an empty
 * sequence when it is null. Each adder creates its section through Properties.New on first use and
 * then appends to it. Scalar values such as Name and AppName are read and written directly on
 * Properties through fluent setters.
 */
namespace alnevan.galnelio.app.supplement;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

/**
 * Supplement implements the Supplement specification
 *
 *    {<br/>
 *       "Name" : "Supplement Name",<br/>
 *       // following are mutually exclusive<br/>
 *           "AppName" : "AppName",    // Preferred if Supplement is intended for one application<br/>
 *           "AppFamilyName" : "AppFamilyName", // or "AppFamily",<br/>
 *           "AppFamily" : ["process_eam_v73", "process_eam_v76"], // inferred from AppFamilyName if "AppName" is supplied<br/>
 *       "HubDefs":[		// Define/remove HubDef<br/>
 *              {
 *                 Name : ...,
 *                 //
 *                 // Supplemental Logs, Log Fields <br/>
 *                 //
 *                 "Logs" : [
 *                       "Add" : []                 // List of HubDef Logs to add<br/>
 *                       "Remove" : []              // List of HubDef Logs to remove<br/>
 *                    }<br/>
 *                    {<br/>
 *                       Name : "HublDef Log Name",<br/>
 *                       <br/>
 *                       // Add/remove HubDef Log Fields<br/>
 *                       "Fields" : [
 *                          "Add" : []                 // List of HubDef Fields to add<br/>
 *                          "Remove" : []              // List of HubDef Fields to remove<br/>
 *                       }
 *                    }
 *                 ]
 *                 <br/>
 *                 // HubDef Functions (be careful!)<br/>
 *                 "Functions" : [
 *                       "Add" : []                    // List of Functions to add<br/>
 *                       "Remove" : []                 // List of Functions to remove<br/>
 *                    },
 *                 ]
 *                 <br/>
 *                 // HubDef View Visuals (be careful!)<br/>
 *                 "Views" : [
 *                       "Name" : "HubDef View Definition Name",
 *                    "Visuals" : [
 *                       "Add" : []                    // List of HubDef View Visuals to add<br/>
 *                       "Remove" : []                 // List of HubDef View Visuals to remove<br/>
 *                    },
 *                 ]
 *                 
 *              }<br/>
 *           ],<br/>
 *        "Cultures" : [          // Amend Culture/LocalizedString<br/>
 *        ]
 *      }<br/>

 *    }<br/>
 */
public class Supplement : alnevan.galnelio.property.Propertied
{
   /// <summary>
   /// Property keys for the sections, which must match the keys in stored Supplement JSON. Two
   /// differ from their member names: AppSettingSupplements is kept under "Settings" and DataStores
   /// under "DataStore". Changing a constant therefore changes which JSON section is read and
   /// written.
   /// </summary>
   private class Names
   { 
      public const String EntityDefs = "EntityDefs";
      public const String DataTags = "DataTags";
      public const String HubDefs = "HubDefs";
      public const String Cultures = "Cultures";
      public const String Snapshots = "Snapshots";
      public const String AppSettingSupplements = "Settings";
      public const String LookupLists = "LookupLists";
      public const String DataStores = "DataStore";
      public const String Recurrences = "Recurrences";
      public const String PartsReferences = "PartsReferences";
      public const String PartDefinitions = "PartDefinitions";
   }

   /// <summary>
   /// Each section field stays null until onPropertiesSet finds its key or the matching adder runs
   /// for the first time.
   /// </summary>
   private EntityDefCollection _entityDefs;
   private DataTagCollection _dataTags;
   private HubDefCollection _hubDefs;
   private CultureCollection _cultures;
   private SnapshotCollection _snapshots;
   private AppSettingSupplementCollection _appSettingSupplements;
   private LookupListCollection _lookupLists;
   private DataStoreCollection _dataStores;
   private SupplementRecurrenceCollection _recurrences;
   private alnevan.galnelio.App.supplement.PartsReferenceCollection _partsReferences;
   private alnevan.galnelio.App.supplement.PartDefinitionCollection _partDefinitions;

   public bool isPartsSupplement = false;
  

   /// <summary>
   /// Each getter and setter pair shares one name. The setter stores the value on Properties and
   /// returns this so calls chain, as in new Supplement().Name("S").AppName("A").
   /// </summary>
   public	String Name () => Properties.String("Name");

   public Supplement Name (String name) 
   {
      Properties.String("Name", name);
      return this;
   }

   public	String AppName () => Properties.String("AppName");

   public Supplement AppName (String appName) 
   {
      Properties.String("AppName", appName);
      return this;
   }

   public String AppFamilyName() => Properties.String("AppFamilyName");

   public Supplement AppFamilyName(String appFamilyName)
   {
      Properties.String("AppFamilyName", appFamilyName);
      return this;
   }
   /// <summary>
   /// AppFamily is read and written as a single string through Properties.String.
   /// </summary>
   public String AppFamily() => Properties.String("AppFamily");

   public Supplement AppFamily(String appFamily)
   {
      Properties.String("AppFamily", appFamily);
      return this;
   }
     
   /// <summary>
   /// The ?? fallback lets callers enumerate a section that was never loaded or added without a
   /// null check, because an empty sequence comes back instead.
   /// </summary>
   public IEnumerable<EntityDef> EntityDefs() => _entityDefs ?? Enumerable.Empty<EntityDef>();

   /// <summary>
   /// Creates the "EntityDefs" child on Properties the first time an entry is added, then reuses
   /// it. Two calls on a new Supplement therefore give one EntityDefs section holding two entries.
   /// Every adder below follows the same pattern with its own key.
   /// </summary>
   public Supplement EntityDef(EntityDef entityDef) 
   {
      if(_entityDefs == null) 
      {
         _entityDefs = new EntityDefCollection(Properties.New(Names.EntityDefs));
      }
      _entityDefs.Add(entityDef);    
      return this;
   }

   public IEnumerable<DataTag> DataTags() => _dataTags ?? Enumerable.Empty<DataTag>();

   public Supplement DataTag(DataTag dataTag) 
   {
      if(_dataTags == null) 
      {
         _dataTags = new DataTagCollection(Properties.New(Names.DataTags));
      }
      _dataTags.Add(dataTag);    
      return this;
   }

   public IEnumerable<HubDef> HubDefs() => _hubDefs ?? Enumerable.Empty<HubDef>();

   public Supplement HubDef(HubDef hubDef) 
   {
      if(_hubDefs == null) 
      {
         _hubDefs = new HubDefCollection(Properties.New(Names.HubDefs));
      }
      _hubDefs.Add(hubDef);    
      return this;
   }

   public IEnumerable<Culture> Cultures() => _cultures ?? Enumerable.Empty<Culture>();

   public Supplement Culture(Culture culture)
   {
      if(_cultures == null) 
      {
         _cultures = new CultureCollection(Properties.New(Names.Cultures));
      }

      _cultures.Add(culture);
      return this;
   }

   public IEnumerable<SupplementSnapshot> Snapshots() => _snapshots ?? Enumerable.Empty<SupplementSnapshot>();

   public Supplement Snapshot(SupplementSnapshot snapshot) 
   {
      if(_snapshots == null) 
      {
         _snapshots = new SnapshotCollection(Properties.New(Names.Snapshots));
      }

      _snapshots.Add(snapshot);
      return this;
   }

   public IEnumerable<AppSettingSupplement> AppSettingSupplements() => _appSettingSupplements ?? Enumerable.Empty<AppSettingSupplement>();

   public Supplement AppSettingSupplement(AppSettingSupplement appSettingSupplement)
   {
      if(_appSettingSupplements == null) 
      {
         _appSettingSupplements = new AppSettingSupplementCollection(Properties.New(Names.AppSettingSupplements));
      }

      _appSettingSupplements.Add(appSettingSupplement);
      return this;
   }


   public IEnumerable<LookupList> LookupLists() => _lookupLists ?? Enumerable.Empty<LookupList>();

   public Supplement LookupList(LookupList lookupList)
   {
      if(_lookupLists == null) 
      {
         _lookupLists = new LookupListCollection(Properties.New(Names.LookupLists));
      }

      _lookupLists.Add(lookupList);
      return this;
   }
   
   public IEnumerable<DataStore> DataStores() => _dataStores ?? Enumerable.Empty<DataStore>();
   /// <summary>
   /// Uses the "DataStore" key from Names, so the section is stored under the singular name even
   /// though the getter is DataStores.
   /// </summary>
   public Supplement DataStore(DataStore dataStore )
   {
      if (_dataStores == null)
      {
         _dataStores = new DataStoreCollection(Properties.New(Names.DataStores));
      }

      _dataStores.Add(dataStore);
      return this;
   }
   
   public IEnumerable<Recurrence> Recurrences() => _recurrences ?? Enumerable.Empty<Recurrence>();
   public Supplement Recurrence(Recurrence recurrence)
   {
      if (_recurrences == null)
      {
         _recurrences = new SupplementRecurrenceCollection(Properties.New(Names.Recurrences));
      }

      _recurrences.Add(recurrence);
      return this;
   }
   
   
   
   
   //Parts
   
   public IEnumerable<alnevan.galnelio.App.supplement.PartsReference> PartsReferences() => _partsReferences ?? Enumerable.Empty<alnevan.galnelio.App.supplement.PartsReference>();
   /// <summary>
   /// Parts types come from the alnevan.galnelio.App.supplement namespace, which differs in case from
   /// this file's app namespace, and are therefore written with the full name.
   /// </summary>
   public Supplement PartsReference(alnevan.galnelio.App.supplement.PartsReference partsReference)
   {
      if (_partsReferences == null)
      {
            _partsReferences = new alnevan.galnelio.App.supplement.PartsReferenceCollection(Properties.New(Names.PartsReferences));
      }

      _partsReferences.Add(partsReference);
      return this;
   }
   
   public IEnumerable<alnevan.galnelio.App.supplement.PartDefinition> PartDefinitions() => _partDefinitions ?? Enumerable.Empty<alnevan.galnelio.App.supplement.PartDefinition>();
   public Supplement PartDefinition(alnevan.galnelio.App.supplement.PartDefinition partDefinition)
   {
      if (_partDefinitions == null)
      {
            _partDefinitions = new alnevan.galnelio.App.supplement.PartDefinitionCollection(Properties.New(Names.PartDefinitions));
      }

      _partDefinitions.Add(partDefinition);
      return this;
   }
  
   /// <summary>
   /// Builds an empty Supplement whose property tree is named "Supplement". Sections appear only as
   /// their adders are called.
   /// </summary>
   public Supplement() : base("Supplement") {  } 

   public Supplement(PropertyCollection properties) : base(properties) { }

   /// <summary>
   /// Static factory with the delegate shape that collections take. SupplementCollection passes it
   /// to build each child from its properties.
   /// </summary>
   public static Supplement Create(PropertyCollection properties)
   {
      return new Supplement(properties);
   }
   /// <summary>
   /// Rebuilds the section fields from the loaded property tree. Each block asks Properties for a
   /// named child collection and wraps it only when one exists. A missing section leaves its field
   /// as it was rather than setting it to null. No block depends on another, so their order has no
   /// effect.
   /// </summary>
   protected override void onPropertiesSet()
   {
      PropertyCollection properties;

      // For example, JSON with "HubDefs" but no "EntityDefs" yields null here, and a
      // HubDefCollection is built in the HubDefs block.
      properties = Properties.Properties(Names.EntityDefs);
      if(properties != null) {
         _entityDefs = new EntityDefCollection(properties);
      }


      properties = Properties.Properties(Names.DataTags);
      if(properties != null) {
         _dataTags = new DataTagCollection(properties);
      }

      properties = Properties.Properties(Names.HubDefs);
      if(properties != null) {
         _hubDefs = new HubDefCollection(properties);
      }

      properties = Properties.Properties(Names.Cultures);
      if(properties != null) {
         _cultures = new CultureCollection(properties);
      }

      properties = Properties.Properties(Names.Snapshots);
      if(properties != null) {
         _snapshots = new SnapshotCollection(properties);
      }

      // The settings section is looked up under "Settings", not "AppSettingSupplements".
      properties = Properties.Properties(Names.AppSettingSupplements);
      if(properties != null) {
         _appSettingSupplements = new AppSettingSupplementCollection(properties);
      }
      properties = Properties.Properties(Names.LookupLists);
      if (properties != null)
      {
         _lookupLists = new LookupListCollection(properties);
      }
      
      properties = Properties.Properties(Names.DataStores);
      if (properties != null)
      {
         _dataStores = new DataStoreCollection(properties);
      }
      
      properties = Properties.Properties(Names.Recurrences);
      if (properties != null)
      {
         _recurrences = new SupplementRecurrenceCollection(properties);
      }
      
      // The parts collections come from the App.supplement namespace and are referenced by full
      // name, as in their adders.
      properties = Properties.Properties(Names.PartsReferences);
      if (properties != null)
      {
            _partsReferences = new alnevan.galnelio.App.supplement.PartsReferenceCollection(properties);
      }

      properties = Properties.Properties(Names.PartDefinitions);
      if (properties != null)
      {
            _partDefinitions = new alnevan.galnelio.App.supplement.PartDefinitionCollection(properties);
      }
   }
}
