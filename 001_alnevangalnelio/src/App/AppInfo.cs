/*
 * Gathers what is known about one app: identity, versions, roles, lists, configurations, entity
 * definitions, licensing, currency, culture and hub settings. Only members marked DataMember take
 * part in data contract serialization. The role checks test Roles for fixed names. Configuration
 * lookup resolves a list name to a list-specific configuration and falls back to the root one.
 * AppInfoRequest carries a name, a partition id and boolean options for requesting an AppInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.app;
using alnevan.galnelio.entity;
using System.Runtime.Serialization;
using alnevan.galnelio.applist;
using alnevan.galnelio.configuration;
using alnevan.galnelio.calendar;

namespace alnevan.galnelio.app
{
	[DataContract]
	public class AppInfo
	{
		/// <summary>
		/// Only these six members start non-null; Hub, currency, culture, Features and the rest
		/// start null. The role properties below need Roles to stay non-null, since Any throws
		/// ArgumentNullException on a null source.
		/// </summary>
		public AppInfo()
		{
			this.EntityDefs = new List<EntityDef>();
			this.AppEntities = new List<KeyedEntitySet>();
			this.Roles = new List<AppRole>();
			this.Lists = new List<AppList>();
			this.Configurations = new List<AppConfiguration>();
			this.CalendarConfiguration = new CalendarConfiguration();
		}

		#region hub

		public alnevan.galnelio.hub.HubInfo Hub { get; set; }

		public bool IsProjectDirectoryEnforced { get; set; }

		#endregion hub

		#region currency
		public alnevan.galnelio.currency.CurrencyDefinition DomainCurrency { get; set; }

		public alnevan.galnelio.currency.CurrencyDefinition ProjectCurrency { get; set; }

		public alnevan.galnelio.currency.CurrencyDefinitionCollection AvailableCurrencies { get; set; }

		public alnevan.galnelio.currency.CurrencyRateCollection CurrencyRates { get; set; }

		public alnevan.galnelio.currency.CurrencyRateTypeCollection CurrencyRateTypes { get; set; }
		#endregion currency

		public string Revisions { get; set; }

		public long? Marker { get; set; }

		public alnevan.galnelio.culture.Culture DefaultCulture { get; set; }

		public alnevan.galnelio.culture.Culture Culture { get; set; }

		[DataMember]
		public AppScope AppScope { get; set; }

		[DataMember]
		public DataScope DataScope { get; set; }

		[DataMember]
		public bool SuppressAtDomainRoot { get; set; }

		public alnevan.galnelio.mobile.Mobile Mobile { get; set; }

		public alnevan.galnelio.cost.CostConfiguration CostConfiguration { get; set; }

		[DataMember]
		public List<AppConfiguration> Configurations { get; set; }

		/// <summary>
		/// Returns the first configuration whose ListName is exactly the empty string (a null
		/// ListName does not match), or null when Configurations is null or nothing matches.
		/// </summary>
		public AppConfiguration RootConfiguration
		{
			get
			{
				if (this.Configurations != null)
				{
					return this.Configurations.FirstOrDefault(c => c.ListName == String.Empty);
				}

				return null;
			}
		}

		/// <summary>
		/// These role checks compare names exactly and case-sensitively, so "limitedview" would not
		/// count.
		/// </summary>
		public bool IsLimitedViewRole
		{
			get
			{
				return this.Roles.Any(role => role.Name == "LimitedView");
			}
		}

		public bool HasAdminAccessLevel
		{
			get
			{
				return this.Roles.Any(role => role.Name == "Admin_AccessLevel");
			}
		}

		public bool HasStandardAccessLevel
		{
			get
			{
				return this.Roles.Any(role => role.Name == "Standard_AccessLevel");
			}
		}

		/// <summary>
		/// Convenience overload over this instance's Lists, Configurations and RootConfiguration.
		/// </summary>
		public AppConfiguration GetConfigurationForList(string listName)
		{
			return GetConfigurationForList(listName, this.Lists, this.Configurations, this.RootConfiguration);
		}

		/// <summary>
		/// Resolves in three steps: first the configuration whose Key.PartitionId equals the Id of
		/// the list named listName, then one whose ListName equals listName, then
		/// rootConfiguration. Example: with list "Tasks" keyed 42, a configuration with PartitionId
		/// 42 wins; without one, a configuration with ListName "Tasks"; otherwise the root.
		/// appLists may be null, but configurations must not be, as FirstOrDefault throws on null.
		/// </summary>
		public static AppConfiguration GetConfigurationForList(string        listName,
															   IEnumerable<AppList>     appLists,
															   IEnumerable<AppConfiguration> configurations,
															   AppConfiguration      rootConfiguration)
		{
			AppConfiguration appConfig = null;

			if (appLists != null)
			{
				var appList = appLists.FirstOrDefault(l => l.Name == listName);
				if (appList != null)
					appConfig = configurations.FirstOrDefault(c => c.Key.PartitionId == appList.Key.Id);
			}

			// Reached when appLists is null, no list has that name, or no configuration belongs to
			// the list's partition.
			if (appConfig == null)
				appConfig = configurations.FirstOrDefault(c => c.ListName == listName);

			// Can still return null when rootConfiguration is null.
			return appConfig ?? rootConfiguration;
		}

		[DataMember]
		public List<AppList> Lists { get; set; }

		[DataMember]
		public alnevan.galnelio.domain.HostedDomains HostedDomains { get; set; }

		[DataMember]
		public DateTime CreatedDateTime { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public bool IsEnabled { get; set; }

		[DataMember]
		public List<EntityDef> EntityDefs { get; set; }

		[DataMember]
		public CalendarConfiguration CalendarConfiguration { get; set; }

		[DataMember]
		public bool IsConfigurable { get; set; }

		[DataMember]
		public bool IsShareable { get; set; }

		[DataMember]
		public string Label { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string WorkflowDefaultView { get; set; }

		[DataMember]
		public string Ref { get; set; }

		[DataMember]
		public List<AppRole> Roles { get; set; }

		[DataMember]
		public AppStatistic Statistic { get; set; }

		[DataMember]
		public AppUiInfo Ui { get; set; }

		[DataMember]
		public List<KeyedEntitySet> AppEntities { get; set; }

		[DataMember]
		public long AppVersion { get; set; }

		[DataMember]
		public long StoreVersion { get; set; }

		[DataMember]
		public string AppVersionLabel { get; set; }

		[DataMember]
		public bool IsExtended { get; set; }

		[DataMember]
		public string Extensions { get; set; }

		/// <summary>
		/// Turns the ';'-separated Extensions into a ','-separated list of the part before each
		/// entry's first ':', e.g. "a:1;b:2" becomes "a,b". An entry with no ':' is kept whole, and
		/// null or empty Extensions yields an empty string.
		/// </summary>
		public string ExtensionsWithoutVersion
		{
			get
			{
				StringBuilder extensions = new StringBuilder();

				if (!string.IsNullOrEmpty(Extensions))
				{
					foreach (string extension in Extensions.Split(';'))
					{
						string[] info = extension.Split(':');
						// The comma goes before every entry after the first and is decided by the
						// builder's current length.
						if (extensions.Length > 0)
						{
							extensions.Append(",");
						}
						extensions.Append(info[0]);
					}
				}

				return extensions.ToString();
			}
		}

		[DataMember]
		public bool EulaRequired { get; set; }

		[DataMember]
		public List<alnevan.galnelio.eula.Eula> RequiredEulas { get; set; }

		[DataMember]
		public alnevan.galnelio.license.LicenseRequirement LicenseRequirements { get; set; }

		[DataMember]
		public bool DomainUserMeetsLicenseRequirements { get; set; }

		[DataMember]
		public alnevan.galnelio.app.media.Media Media { get; set; }

		public alnevan.galnelio.app.snapshot.Snapshot Snapshot { get; set; }

		[DataMember]
		public alnevan.galnelio.package.ShareInstallCollection ShareInstalls { get; set; }

		public alnevan.galnelio.feature.FeatureCollection Features { get; set; }

		public alnevan.galnelio.hub.definition.chronicle.ChronicleAppInfo ChronicleAppInfo { get; set; }

		public bool IsDiscussionsEnabled { get; set; }

		public alnevan.galnelio.contact.ContactInfo DomainContact { get; set; }
	}

	/// <summary>
	/// Inputs for an AppInfo lookup: name, partition id and a set of boolean options, each false
	/// unless set.
	/// </summary>
	public class AppInfoRequest
	{
		public string Name { get; set; }
		public long   PartitionId { get; set; }

		public bool IncludeConfiguration { get; set; }
		public bool InstalledOnly { get; set; }

		public bool IncludeAllHostTypes { get; set; }
		public bool IncludeStoreVersion { get; set; }
		public bool IncludeEntityDefs { get; set; }
		public bool IncludeStatistic { get; set; }
		public bool IncludeUi { get; set; }
		public bool IncludeAppEntities { get; set; }
		public bool IncludeConfigEntities { get; set; }
		public bool IncludeCostConfiguration { get; set; }
		public bool IncludeDefaultView { get; set; }
		public bool IncludeLabels { get; set; }
		public bool IncludeFeatures { get; set; }
		public bool IncludeChronicleInfo { get; set; }
	}
}
