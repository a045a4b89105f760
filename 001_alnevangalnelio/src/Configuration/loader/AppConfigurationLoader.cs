/*
 * Maps an AppConfiguration to and from its XML element. createFromXml first lets the base resource
 * loader read the shared fields, then copies scalar settings from named child elements and hands
 * each nested section to its own loader, which builds the matching object. createXml mirrors this:
 * it writes scalars with SetValue and appends a section's XML only when that section is set or
 * non-empty, so a section that was absent on read stays absent on write. Reads look sections up by
 * element name, so the order in which createXml appends them need not match the read order.
 * Workflow, data view and menu sections are skipped on read while a LegacyLoadSuppressionScope is
 * current on the thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.dataview;
using alnevan.galnelio.dataview.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.publishing;
using alnevan.galnelio.publishing.loader;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.eula;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.configuration.loader {
	/// <summary>
	/// Both overrides call the base implementation first, so the base fields are in place before
	/// any app-specific values are read or written.
	/// </summary>
	public class AppConfigurationLoader : AppResourceLoaderBase<AppConfiguration> {
		public AppConfigurationLoader() : base( "AppConfiguration", "AppConfigurations" ) {
		}

		/// <summary>
		/// Fills an existing instance rather than creating one. Collection sections are appended
		/// to, not replaced, so loading into an object that already holds entity, notification,
		/// config entity or data source entries keeps those entries alongside the new ones. This
		/// relies on those collections already being non-null on the instance.
		/// </summary>
		protected override void createFromXml( XElement appConfigurationXml, AppConfiguration appConfiguration ) {
			base.createFromXml( appConfigurationXml, appConfiguration );
			appConfiguration.DisplayName = appConfigurationXml.GetString( "DisplayName" );
			appConfiguration.DisplayNameRaw = appConfigurationXml.GetString( "DisplayNameRaw" );
			appConfiguration.IsDisplayNameEnabled = appConfigurationXml.GetBool( "IsDisplayNameEnabled" );
			appConfiguration.ItemDisplayName = appConfigurationXml.GetString( "ItemDisplayName" );
			appConfiguration.ItemDisplayNameRaw = appConfigurationXml.GetString( "ItemDisplayNameRaw" );
			appConfiguration.AppName = appConfigurationXml.GetString( "AppName" );
			appConfiguration.ListName = appConfigurationXml.GetString( "ListName" );
			appConfiguration.IsEnabled = appConfigurationXml.GetBool( "IsEnabled" );
			appConfiguration.DefaultDataView = appConfigurationXml.GetString( "DefaultDataView" );
			appConfiguration.DefaultView = appConfigurationXml.GetString( "DefaultView" );
			appConfiguration.DefaultList = appConfigurationXml.GetString( "DefaultList" );
			appConfiguration.ListVisibility = appConfigurationXml.GetEnum<ListVisibilityType>( "ListVisibility", ListVisibilityType.Default );
			// Group ids are stored as one comma-separated string, so "12,34" becomes [12, 34].
			// When the element is missing or empty the list is left as it was, which pairs with
			// createXml writing nothing for an empty list. long.Parse accepts surrounding spaces,
			// so "12, 34" also loads, but an empty piece as in "12,,34" or any non-numeric id
			// throws FormatException and ends the load.
			string idLists = appConfigurationXml.GetString( "RestrictToGroups" );
			if( !string.IsNullOrEmpty( idLists ) ) {
				appConfiguration.RestrictToGroups = idLists.Split( new char[] { ',' } ).Select( id => long.Parse( id ) ).ToList();
			}
			// The flag is kept apart from the list, so a true flag with no ids survives a round
			// trip even though no RestrictToGroups element is written for it.
			appConfiguration.RestrictToGroupsSet = appConfigurationXml.GetBool( "RestrictToGroupsSet" );
			appConfiguration.HideGeneralConfiguration = appConfigurationXml.GetBool( "HideGeneralConfiguration" );
			appConfiguration.HideAutoNumberConfiguration = appConfigurationXml.GetBool( "HideAutoNumberConfiguration" );
			appConfiguration.HideWorkflowConfiguration = appConfigurationXml.GetBool( "HideWorkflowConfiguration" );
			appConfiguration.DisplayAppImportsConfiguration = appConfigurationXml.GetBool( "DisplayAppImportsConfiguration" );
			appConfiguration.HideMediaConfiguration = appConfigurationXml.GetBool( "HideMediaConfiguration" );
			appConfiguration.HideHubConfiguration = appConfigurationXml.GetBool( "HideHubConfiguration" );
			appConfiguration.HideTextExtraction = appConfigurationXml.GetBool( "HideTextExtraction" );
			appConfiguration.HideFieldConfiguration = appConfigurationXml.GetBool( "HideFieldConfiguration" );
			appConfiguration.HasSorts = appConfigurationXml.GetBool( "HasSorts" );
			// AllowRootItems is the only flag here given true as its default, so a document
			// without that element allows root items.
			appConfiguration.AllowRootItems = appConfigurationXml.GetBool( "AllowRootItems", true );
			appConfiguration.ItemCount = appConfigurationXml.GetLong( "ItemCount" );
			// Parsed from the enum's string form, the same form createXml writes with ToString;
			// Total is passed as the fallback value.
			appConfiguration.CountType = EnumHelper<CountType>.Parse( appConfigurationXml.GetString( "CountType" ), CountType.Total );
			appConfiguration.Description = appConfigurationXml.GetString( "Description" );
			appConfiguration.Label = appConfigurationXml.GetString( "Label" );

			appConfiguration.AllowAnonymousFileAccess = appConfigurationXml.GetBool( "AllowAnonymousFileAccess" );
			appConfiguration.AnonymousFileExpiration = appConfigurationXml.GetInt( "AnonymousFileExpiration" );
			appConfiguration.AutoExpireOnUpdate = appConfigurationXml.GetBool( "AutoExpireOnUpdate" );
			appConfiguration.DomainAllowsAnonymousFileAccess = appConfigurationXml.GetBool( "DomainAllowsAnonymousFileAccess" );

			// The property is assigned only when the element exists, so an absent CountDataSource
			// leaves any value the object already had.
			if( appConfigurationXml.Element( "CountDataSource" ) != null ) {
				appConfiguration.CustomCountDataSource = appConfigurationXml.Element( "CountDataSource" ).GetInnerContent();
			}

			//Key
			if( appConfigurationXml.Element( "Key" ) != null ) {
				// A Key element is optional on read, whereas createXml always appends the key
				// loader's output without checking Key for null.
				var keyLoader = new EntityKeyLoader();
				appConfiguration.Key = keyLoader.CreateFromXml( appConfigurationXml.Element( "Key" ) );
			}

			//DataTagConfiguration
			if( appConfigurationXml.Element( "DataTagConfiguration" ) != null ) {
				var dtcLoader = new DataTagConfigurationLoader();
				appConfiguration.DataTagConfiguration = dtcLoader.CreateFromXml( appConfigurationXml.Element( "DataTagConfiguration" ) );
			}

			//EntityConfigs
			if( appConfigurationXml.Element( "EntityConfigurations" ) != null ) {
				var entityConfigLoader = new EntityConfigurationLoader();
				// Only children named EntityConfiguration are taken and each becomes its own
				// entry, in document order; other children of the wrapper are ignored.
				foreach( var entityConfigXml in appConfigurationXml.Element( "EntityConfigurations" ).Elements( "EntityConfiguration" ) ) {
					appConfiguration.EntityConfigs.Add( entityConfigLoader.CreateFromXml( entityConfigXml ) );
				}
			}

			// NotificationConfigurations
			if( appConfigurationXml.Element( "NotificationConfigurations" ) != null ) {
				var notificationConfigLoader = new NotificationConfigurationLoader();
				foreach( var notificationConfigXml in appConfigurationXml.Element( "NotificationConfigurations" ).Elements( "NotificationConfiguration" ) ) {
					appConfiguration.NotificationConfigurations.Add( notificationConfigLoader.CreateFromXml( notificationConfigXml ) );
				}
			}

			// NotificationMessageConfigurations
			if( appConfigurationXml.Element( "NotificationMessageConfigurations" ) != null ) {
				var notificationMessageLoader = new NotificationMessageLoader();
				// Children here are matched by the name NotificationMessage, not the
				// ...Configuration pattern of the neighbouring sections.
				foreach( var notificationMessageXml in appConfigurationXml.Element( "NotificationMessageConfigurations" ).Elements( "NotificationMessage" ) ) {
					appConfiguration.NotificationMessageConfigurations.Add( notificationMessageLoader.CreateFromXml( notificationMessageXml ) );
				}
			}

			// EulaConfiguration
			if( appConfigurationXml.Element( EulaXml.EulaConfiguration ) != null ) {
				var loader = new EulaConfigurationLoader();
				appConfiguration.EulaConfig = loader.CreateFromXml( appConfigurationXml.Element( EulaXml.EulaConfiguration ) );
			}

			// AutoNumberConfigurations
			var autonumberConfigurationsXml = appConfigurationXml.Element( "AutoNumberConfigurations" );
			if( autonumberConfigurationsXml != null ) {
				// The element is wrapped in a PropertyCollection that the AutoNumberCollection is
				// built on; createXml writes it back through that collection's
				// Properties.CreateXml, so the section goes through the property layer in both
				// directions.
				var propertyCollection = new PropertyCollection( autonumberConfigurationsXml );
				appConfiguration.AutoNumberConfigs = new AutoNumberCollection( propertyCollection );
			}

			// StampConfigurations
			var stampConfigurationsXml = appConfigurationXml.Element( "StampConfigurations" );
			if( stampConfigurationsXml != null ) {
				// Same pattern as the auto number section: property collection first, then the
				// typed wrapper built on it.
				var propertyCollection = new PropertyCollection( stampConfigurationsXml );
				appConfiguration.StampConfigurations = new StampConfigurations( propertyCollection );
			}

			//PublishingConfiguration
			if( appConfigurationXml.Element( PublishingXml.PublishingConfiguration ) != null ) {
				var publishingConfigurationLoader = new PublishingConfigurationLoader();
				appConfiguration.PublishingConfiguration = publishingConfigurationLoader.CreateFromXml( appConfigurationXml.Element( PublishingXml.PublishingConfiguration ) );
			}

			// Export/Import Configuration Settings
			if( appConfigurationXml.Element( "ExportImportConfigurations" ) != null ) {
				var loader = new ExportImportConfigurationLoader();
				appConfiguration.ExportImportConfiguration = loader.CreateFromXml( appConfigurationXml.Element( "ExportImportConfigurations" ) );
			}

			// While a LegacyLoadSuppressionScope is current on this thread, workflow, data view
			// and menu are not loaded and keep whatever values the object already had. createXml
			// has no such check and writes them whenever they are set.
			if( ThreadContext<LegacyLoadSuppressionScope>.Current == null ) {
				// Workflow Configurations
				if( appConfigurationXml.Element( "WorkflowConfiguration" ) != null ) {
					var workflowConfigurationLoader = new WorkflowConfigurationLoader();
					appConfiguration.WorkflowConfiguration = workflowConfigurationLoader.CreateFromXml( appConfigurationXml.Element( "WorkflowConfiguration" ) );
				}

				// DataViewConfigurations
				var dataViewConfigurationsXml = appConfigurationXml.Element( "DataViewConfiguration" );
				if( dataViewConfigurationsXml != null ) {
					var dataViewConfigurationLoader = new DataViewConfigurationLoader();
					appConfiguration.DataViewConfiguration = dataViewConfigurationLoader.CreateFromXml( dataViewConfigurationsXml );
				}

				// Menus
				var menuLoader = new MenuLoader();
				// There is no presence check here: the menu loader is handed the parent element
				// and the name Menu, and its result is assigned even when no Menu element exists.
				appConfiguration.Menu = menuLoader.CreateFromParentXml( appConfigurationXml, "Menu" );
			}

			//ConfigEntities
			var configEntitiesXml = appConfigurationXml.Element( "ConfigEntities" );
			if( configEntitiesXml != null ) {
				var configEntityLoader = new ConfigEntityConfigurationLoader();
				foreach( var configEntityXml in configEntitiesXml.Elements( "ConfigEntity" ) )
					appConfiguration.ConfigEntities.Add( configEntityLoader.CreateFromXml( configEntityXml ) );
			}

			//DataSources
			var dataSourcesXml = appConfigurationXml.Element( "DataSources" );
			if( dataSourcesXml != null ) {
				var dataSourceLoader = new DataSourceLoader();
				foreach( var dataSouruceXml in dataSourcesXml.Elements( "DataSource" ) )
					appConfiguration.DataSources.Add( dataSourceLoader.CreateFromXml( dataSouruceXml ) );
			}

			//SharingConfiguration
			if( appConfigurationXml.Element( "SharingConfiguration" ) != null ) {
				// Sharing and report sections are optional; when absent, their properties are left
				// untouched.
				var loader = new SharingConfigurationLoader();
				appConfiguration.SharingConfiguration = loader.CreateFromXml( appConfigurationXml.Element( "SharingConfiguration" ) );
			}

			// Report Configuration
			if( appConfigurationXml.Element( "ReportConfiguration" ) != null ) {
				var loader = new ReportConfigurationLoader();
				appConfiguration.ReportConfiguration = loader.CreateFromXml( appConfigurationXml.Element( "ReportConfiguration" ) );
			}
		}

		/// <summary>
		/// Writes into an element the base has already filled. Scalars go first through SetValue,
		/// which is called even for null strings and default values. Sections follow and are
		/// appended only when set or non-empty.
		/// </summary>
		protected override void createXml( AppConfiguration appConfiguration, XElement appConfigurationXml ) {
			base.createXml( appConfiguration, appConfigurationXml );

			//Replace values
			appConfigurationXml.SetValue( "DisplayName", appConfiguration.DisplayName );
			appConfigurationXml.SetValue( "IsDisplayNameEnabled", appConfiguration.IsDisplayNameEnabled );
			appConfigurationXml.SetValue( "DisplayNameRaw", appConfiguration.DisplayNameRaw );
			appConfigurationXml.SetValue( "ItemDisplayName", appConfiguration.ItemDisplayName );
			appConfigurationXml.SetValue( "ItemDisplayNameRaw", appConfiguration.ItemDisplayNameRaw );
			appConfigurationXml.SetValue( "AppName", appConfiguration.AppName );
			appConfigurationXml.SetValue( "ListName", appConfiguration.ListName );
			appConfigurationXml.SetValue( "HideGeneralConfiguration", appConfiguration.HideGeneralConfiguration );
			appConfigurationXml.SetValue( "HideAutoNumberConfiguration", appConfiguration.HideAutoNumberConfiguration );
			appConfigurationXml.SetValue( "DisplayAppImportsConfiguration", appConfiguration.DisplayAppImportsConfiguration );
			appConfigurationXml.SetValue( "HideWorkflowConfiguration", appConfiguration.HideWorkflowConfiguration );
			appConfigurationXml.SetValue( "HideMediaConfiguration", appConfiguration.HideMediaConfiguration );
			appConfigurationXml.SetValue( "HideHubConfiguration", appConfiguration.HideHubConfiguration );
			appConfigurationXml.SetValue( "HideTextExtraction", appConfiguration.HideTextExtraction );
			appConfigurationXml.SetValue( "HideFieldConfiguration", appConfiguration.HideFieldConfiguration );
			appConfigurationXml.SetValue( "HasSorts", appConfiguration.HasSorts );
			appConfigurationXml.SetValue( "AllowRootItems", appConfiguration.AllowRootItems );
			appConfigurationXml.SetValue( "ItemCount", appConfiguration.ItemCount );
			// Written as the enum name, which EnumHelper parses back on load.
			appConfigurationXml.SetValue( "CountType", appConfiguration.CountType.ToString() );
			// Written only when non-empty, and under the name CountDataSource.
			if( !String.IsNullOrEmpty( appConfiguration.CustomCountDataSource ) ) {
				var customCountDataSourceXml = new XElement( "CountDataSource" );
				customCountDataSourceXml.Value = appConfiguration.CustomCountDataSource;
				appConfigurationXml.Add( customCountDataSourceXml );
			}
			appConfigurationXml.SetValue( "IsEnabled", appConfiguration.IsEnabled );
			appConfigurationXml.SetValue( "ListVisibility", appConfiguration.ListVisibility );
			appConfigurationXml.SetValue( "DefaultList", appConfiguration.DefaultList );
			appConfigurationXml.SetValue( "DefaultView", appConfiguration.DefaultView );
			appConfigurationXml.SetValue( "DefaultDataView", appConfiguration.DefaultDataView );
			appConfigurationXml.SetValue( "Label", appConfiguration.Label );
			appConfigurationXml.SetValue( "Description", appConfiguration.Description );

			appConfigurationXml.SetValue( "AllowAnonymousFileAccess", appConfiguration.AllowAnonymousFileAccess );
			appConfigurationXml.SetValue( "AnonymousFileExpiration", appConfiguration.AnonymousFileExpiration );
			appConfigurationXml.SetValue( "AutoExpireOnUpdate", appConfiguration.AutoExpireOnUpdate );
			appConfigurationXml.SetValue( "DomainAllowsAnonymousFileAccess", appConfiguration.DomainAllowsAnonymousFileAccess );

			// Turns [12, 34] into "12,34": a comma goes before every id except the first. A null
			// or empty list writes no element, which the reader treats as leaving the list
			// unchanged.
			if( appConfiguration.RestrictToGroups != null && appConfiguration.RestrictToGroups.Any() ) {
				var idList = new StringBuilder();
				foreach( var groupId in appConfiguration.RestrictToGroups ) {
					if( idList.Length > 0 )
						idList.Append( "," );
					idList.Append( groupId.ToString() );
				}
				appConfigurationXml.SetValue( "RestrictToGroups", idList.ToString() );
			}
			appConfigurationXml.SetValue( "RestrictToGroupsSet", appConfiguration.RestrictToGroupsSet );
			//Key
			var entityKeyLoader = new EntityKeyLoader();
			appConfigurationXml.Add( entityKeyLoader.CreateXml( appConfiguration.Key ) );

			// DataTagConfiguration
			if( appConfiguration.DataTagConfiguration != null ) {
				var dataTagConfigLoader = new DataTagConfigurationLoader();
				var dataTagConfigXml = dataTagConfigLoader.CreateXml( appConfiguration.DataTagConfiguration );
				appConfigurationXml.Add( dataTagConfigXml );
			}

			// EntityConfigurations
			if( appConfiguration.EntityConfigs.Any() ) {
				var entityConfigurationLoader = new EntityConfigurationLoader();
				var entityConfigsXml = new XElement( "EntityConfigurations" );
				// Each entry becomes one child of the wrapper in collection order, and the reader
				// restores them in that same order.
				foreach( var entityConfig in appConfiguration.EntityConfigs ) {
					entityConfigsXml.Add( entityConfigurationLoader.CreateXml( entityConfig ) );
				}
				appConfigurationXml.Add( entityConfigsXml );
			}

			// NotificationConfigurations
			if( appConfiguration.NotificationConfigurations.Any() ) {
				var notificationConfigurationLoader = new NotificationConfigurationLoader();
				var notificationConfigurationsXml = new XElement( "NotificationConfigurations" );
				foreach( var notificationConfig in appConfiguration.NotificationConfigurations ) {
					notificationConfigurationsXml.Add( notificationConfigurationLoader.CreateXml( notificationConfig ) );
				}
				appConfigurationXml.Add( notificationConfigurationsXml );
			}

			// NotificationMessageConfigurations
			if( appConfiguration.NotificationMessageConfigurations.Any() ) {
				var notificationMessageConfigurationLoader = new NotificationMessageLoader();
				var notificationMessageConfigurationsXml = new XElement( "NotificationMessageConfigurations" );
				foreach( var notificationMessageConfig in appConfiguration.NotificationMessageConfigurations ) {
					notificationMessageConfigurationsXml.Add( notificationMessageConfigurationLoader.CreateXml( notificationMessageConfig ) );
				}
				appConfigurationXml.Add( notificationMessageConfigurationsXml );
			}

			//AutoNumberConfiguration
			if( appConfiguration.AutoNumberConfigs.Any() ) {
				var autonumberConfigurationsXml = appConfiguration.AutoNumberConfigs.Properties.CreateXml();
				appConfigurationXml.Add( autonumberConfigurationsXml );
			}

			//StampConfigurations
			if( appConfiguration.StampConfigurations.Any() ) {
				var stampConfigurationsXml = appConfiguration.StampConfigurations.Properties.CreateXml();
				appConfigurationXml.Add( stampConfigurationsXml );
			}

			// WorkflowConfiguration
			if( appConfiguration.WorkflowConfiguration != null ) {
				var workflowConfigurationLoader = new WorkflowConfigurationLoader();
				var workflowConfigurationXml = workflowConfigurationLoader.CreateXml( appConfiguration.WorkflowConfiguration );
				appConfigurationXml.Add( workflowConfigurationXml );
			}

			// EulaConfiguration
			if( appConfiguration.EulaConfig != null ) {
				var eulaConfigurationLoader = new EulaConfigurationLoader();
				var eulaConfigXml = eulaConfigurationLoader.CreateXml( appConfiguration.EulaConfig );
				appConfigurationXml.Add( eulaConfigXml );
			}

			// DataViewConfigurations
			if( appConfiguration.DataViewConfiguration != null ) {
				var dataViewConfigurationLoader = new DataViewConfigurationLoader();
				var dataViewConfigurationsXml = dataViewConfigurationLoader.CreateXml( appConfiguration.DataViewConfiguration );
				appConfigurationXml.Add( dataViewConfigurationsXml );
			}

			// PublishingConfiguration
			if( appConfiguration.PublishingConfiguration != null ) {
				var publishingConfigurationLoader = new PublishingConfigurationLoader();
				var publishingConfigurationXml = publishingConfigurationLoader.CreateXml( appConfiguration.PublishingConfiguration );
				appConfigurationXml.Add( publishingConfigurationXml );
			}

			// Export/Import Configurations
			if( appConfiguration.ExportImportConfiguration != null ) {
				var loader = new ExportImportConfigurationLoader();
				var exportImportConfigurationXml = loader.CreateXml( appConfiguration.ExportImportConfiguration );
				appConfigurationXml.Add( exportImportConfigurationXml );
			}

			// SharingConfiguration
			if( appConfiguration.SharingConfiguration != null ) {
				var loader = new SharingConfigurationLoader();
				var sharingConfigurationXml = loader.CreateXml( appConfiguration.SharingConfiguration );
				appConfigurationXml.Add( sharingConfigurationXml );
			}

			// ReportConfiguration
			if( appConfiguration.ReportConfiguration != null ) {
				var loader = new ReportConfigurationLoader();
				var reportConfigurationXml = loader.CreateXml( appConfiguration.ReportConfiguration );
				appConfigurationXml.Add( reportConfigurationXml );
			}

			// Menus
			if( appConfiguration.Menu != null ) {
				var menuLoader = new MenuLoader();
				// The menu loader places its output into the parent element itself, instead of
				// returning an element for this method to Add.
				menuLoader.CreateInParentXml( appConfigurationXml, "Menu", appConfiguration.Menu );
			}

			// Config Entities
			if( appConfiguration.ConfigEntities != null && appConfiguration.ConfigEntities.Any() ) {
				var configEntitiesXml = new ConfigEntityConfigurationLoader();
				// CreateListXml builds the whole list element in one call, whereas the DataSources
				// wrapper below is built here.
				var configEntityListXml = configEntitiesXml.CreateListXml( appConfiguration.ConfigEntities );
				appConfigurationXml.Add( configEntityListXml );
			}

			// DataSources
			if( appConfiguration.DataSources != null && appConfiguration.DataSources.Any() ) {
				var dataSourceLoader = new DataSourceLoader();
				// The wrapper name DataSources matches the name the reader looks up.
				var dataSourceCollectionXml = new XElement( "DataSources" );
				foreach( var dataSource in appConfiguration.DataSources ) {
					dataSourceCollectionXml.Add( dataSourceLoader.CreateXml( dataSource ) );
				}
				appConfigurationXml.Add( dataSourceCollectionXml );
			}
		}
	}
}
