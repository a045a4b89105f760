/*
 * Describes one partition as getter and setter pairs over the inherited PropertyCollection. It
 * covers ids, labels, paths, permission flags, location, status, a logo id, a parent partition, a
 * project manager contact, child partitions and weather entries. Scalar values are read straight
 * from their keys. Nested objects are kept both as stored properties and as cached fields, which
 * onPropertiesSet rebuilds from an existing PropertyCollection. Setters return the same instance
 * for chaining, and CreatePartitionInfo derives from this class, supplying its own property-set
 * name through the string constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.contact;
using alnevan.galnelio.property;
using alnevan.galnelio.weather;

namespace alnevan.galnelio.hub.partition
{
   public class PartitionInfo : Propertied
   {
      #region ChildCount

      public long ChildCount()
      {
         // Zero is passed as the default, so an unset count reads as 0.
         return Properties.LongOrDefault(Names.ChildCount, 0).Value;
      }

      public PartitionInfo ChildCount(long childCount)
      {
         Properties.Long(Names.ChildCount, childCount);
         return this;
      }

      #endregion

      #region DomainKey

      public string DomainKey()
      {
         return Properties.String(Names.DomainKey);
      }

      public PartitionInfo DomainKey(string domainKey)
      {
         Properties.String(Names.DomainKey, domainKey);
         return this;
      }

      #endregion

      #region HasEditPermission

      public bool HasEditPermission()
      {
         // Permission keys are literals rather than Names constants; each permission getter passes
         // false as its default, so a missing flag reads as false.
         return Properties.BoolOrDefault("HasEditPermission", false).Value;
      }

      public PartitionInfo HasEditPermission(bool hasEditPermission)
      {
         Properties.Bool("HasEditPermission", hasEditPermission);
         return this;
      }

      #endregion

      #region HasOpenAppPermission

      public bool HasOpenAppPermission()
      {
         return Properties.BoolOrDefault("HasOpenAppPermission", false).Value;
      }

      public PartitionInfo HasOpenAppPermission(bool hasOpenAppPermission)
      {
         Properties.Bool("HasOpenAppPermission", hasOpenAppPermission);
         return this;
      }

      #endregion

      #region HasViewPermission

      public bool HasViewPermission()
      {
         return Properties.BoolOrDefault("HasViewPermission", false).Value;
      }

      public PartitionInfo HasViewPermission(bool hasViewPermission)
      {
         Properties.Bool("HasViewPermission", hasViewPermission);
         return this;
      }

      #endregion

      #region Id

      public long Id()
      {
         return Properties.LongOrDefault(Names.Id, 0).Value;
      }

      public PartitionInfo Id(long id)
      {
         Properties.Long(Names.Id, id);
         return this;
      }

      #endregion

      #region PartitionClientId

      public string PartitionClientId()
      {
         return Properties.String(Names.PartitionClientId);
      }

      public PartitionInfo PartitionClientId(string partitionClientId)
      {
         Properties.String(Names.PartitionClientId, partitionClientId);
         return this;
      }

      #endregion

      #region Label

      public string Label()
      {
         return Properties.String(Names.Label);
      }

      public PartitionInfo Label(string label)
      {
         Properties.String(Names.Label, label);
         return this;
      }

      #endregion

      #region LogoGuid

      public Guid? LogoGuid()
      {
         // Nullable result, with no value when no logo id is stored.
         return Properties.GuidOrDefault("LogoGuid");
      }

      public PartitionInfo LogoGuid(Guid? logoGuid)
      {
         Properties.Guid("LogoGuid", logoGuid);
         return this;
      }

      #endregion

      #region Number

      public string Number()
      {
         return Properties.String(Names.Number);
      }

      public PartitionInfo Number(string number)
      {
         Properties.String(Names.Number, number);
         return this;
      }

      #endregion

      #region Parent

      /// <summary>
      /// Cached parent partition, mirrored under the Parent key; since a parent is itself a
      /// PartitionInfo, parents nest as deep as the stored properties do.
      /// </summary>
      private PartitionInfo _parent;

      public PartitionInfo Parent()
      {
         return _parent;
      }

      public PartitionInfo Parent(PartitionInfo parent)
      {
         _parent = parent;
         // A null parent passes null to the property write and clears the field.
         Properties.Properties(Names.Parent, parent?.Properties);
         return this;
      }

      #endregion

      #region Path

      public string Path()
      {
         return Properties.String(Names.Path);
      }

      public PartitionInfo Path(string path)
      {
         Properties.String(Names.Path, path);
         return this;
      }

      #endregion

      #region ProjectManager

      private ContactInfo _projectManager;

      public ContactInfo ProjectManager()
      {
         return _projectManager;
      }

      public PartitionInfo ProjectManager(ContactInfo projectManager)
      {
         _projectManager = projectManager;
         // The ProjectManager key is a literal, and onPropertiesSet reads back the same literal.
         Properties.Properties("ProjectManager", projectManager?.Properties);
         return this;
      }

      #endregion

      #region Infos

      private PartitionInfoCollection _partitionInfos;

      public IEnumerable<PartitionInfo> Infos()
      {
         // Returns an empty sequence instead of null when no child partition was added.
         return _partitionInfos ?? Enumerable.Empty<PartitionInfo>();
      }

      public PartitionInfo Partition(PartitionInfo partitionInfo)
      {
         if (_partitionInfos == null)
         {
            // Created on the first Partition call, under the Infos key that onPropertiesSet reads
            // back.
            _partitionInfos = new PartitionInfoCollection(Properties.New(Names.Infos));
         }
         _partitionInfos.Add(partitionInfo);
         return this;
      }

      #endregion

      #region HubPath

      public string HubPath()
      {
         return Properties.String(Names.HubPath);
      }

      public PartitionInfo HubPath(string hubPath)
      {
         Properties.String(Names.HubPath, hubPath);
         return this;
      }

      #endregion

      #region City

      public string City()
      {
         return Properties.String("City");
      }

      public PartitionInfo City(string city)
      {
         Properties.String("City", city);
         return this;
      }

      #endregion

      #region StateProvince

      public string StateProvince()
      {
         return Properties.String("StateProvince");
      }

      public PartitionInfo StateProvince(string stateProvince)
      {
         Properties.String("StateProvince", stateProvince);
         return this;
      }

      #endregion

      #region Status

      public string Status()
      {
         return Properties.String("Status");
      }

      public PartitionInfo Status(string status)
      {
         Properties.String("Status", status);
         return this;
      }

      #endregion

      #region Weather

      private PropertiedCollection<WeatherInfo> _weather;

      public IOrdered<WeatherInfo> Weather()
      {
         return _weather ?? OrderedHelper<WeatherInfo>.Empty;
      }

      public PartitionInfo Weather(IEnumerable<WeatherInfo> weather)
      {
         // Null or empty input is ignored; otherwise entries are appended to a collection made on
         // first use, so repeated calls add to the list rather than replace it.
         if (weather != null && weather.Any())
         {
            if (_weather == null)
            {
               _weather = new PropertiedCollection<WeatherInfo>(Properties.New("Weather"));
            }
            _weather.AddRange(weather);
         }
         return this;
      }

      public PartitionInfo RemoveWeather(WeatherInfo weather)
      {
         // Has no effect when no weather was ever added.
         _weather?.Remove(weather);
         return this;
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Lets a subclass choose the property-set name, as CreatePartitionInfo does.
      /// </summary>
      public PartitionInfo(string name)
         : base(name)
      {
      }

      public PartitionInfo()
         : base(Names.PartitionInfo)
      {
      }

      public PartitionInfo(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      #region Inheritance

      protected override void onPropertiesSet()
      {
         // Base state is restored first. Parent and Infos are rebuilt only when present and left
         // untouched otherwise, whereas ProjectManager and Weather are always reassigned and
         // become null when their keys are missing.
         base.onPropertiesSet();

         var parentProperties = Properties.Properties(Names.Parent);
         if (parentProperties != null)
         {
            _parent = new PartitionInfo(parentProperties);
         }

         // The literal "Infos" matches Names.Infos, the key the Partition method writes.
         var partitionInfosProperties = Properties.Properties("Infos");
         if (partitionInfosProperties != null)
         {
            _partitionInfos = new PartitionInfoCollection(partitionInfosProperties);
         }

         var projectManagerProperties = Properties.Properties("ProjectManager");
         _projectManager = projectManagerProperties != null ? new ContactInfo(projectManagerProperties) : null;
         // Turns the stored weather properties into WeatherInfo items; with no Weather key the
         // null-conditional yields null, and Weather() then returns the empty set.
         _weather = Properties.Properties("Weather")?.ToPropertiedCollection(wi => new WeatherInfo(wi));
      }

      #endregion

      #region Names

      /// <summary>
      /// Key strings shared by the getters, setters and onPropertiesSet; some keys in this class
      /// are written as literals instead.
      /// </summary>
      private static class Names
      {
         public const string PartitionInfo = "PartitionInfo";
         public const string ChildCount = "ChildCount";
         public const string DomainKey = "DomainKey";
         public const string Id = "Id";
         public const string PartitionClientId = "PartitionClientId";
         public const string Label = "Label";
         public const string Number = "Number";
         public const string Parent = "Parent";
         public const string Path = "Path";
         public const string Infos = "Infos";
         public const string HubPath = "HubPath";
      }

      #endregion
   }
}
