/*
 * Converts data sheet settings between a DataSheetSettings object and its XML element, through the
 * LoaderBase hooks. Reading first fills flag and field values, then the optional default entity
 * settings, parameters, panels, row templates, permissions, column groups and columns, each
 * through its own loader. Writing sets the same values, then appends those parts as child
 * elements, with row templates, column groups and columns last. Row templates are appended to the
 * object's existing collection, while column groups and columns replace their lists. The object
 * given to createFromXml must therefore already hold a RowTemplates collection.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class DataSheetSettingsLoader : LoaderBase<DataSheetSettings>
    {
        #region Public Constructors

        public DataSheetSettingsLoader()
            : base( DataSheetSettingsXml.DataSheetSettings, DataSheetSettingsXml.DataSheetSettings )
        {
        }

        #endregion

        #region Protected Methods

        protected override void createFromXml( XElement appResourceXml
                                             , DataSheetSettings appResource )
        {
            // Missing flags fall back as follows: AutoAddNew, CanDelete, HasCommands,
            // CanDeleteOnPanel and HorizontalGridLinesVisible become false, and CanAdd and
            // CascadeCurrencyChanges become BooleanType.True.
            appResource.EditView                      = appResourceXml.GetString( DataSheetSettingsXml.EditView );
            appResource.AutoAddNew                    = appResourceXml.GetBool( DataSheetSettingsXml.AutoAddNew, false );
            appResource.CanAdd                        = appResourceXml.GetEnum<BooleanType>( DataSheetSettingsXml.CanAdd, BooleanType.True );
            appResource.CanDelete                     = appResourceXml.GetBool( DataSheetSettingsXml.CanDelete, false );
            appResource.CascadeCurrencyChanges        = appResourceXml.GetEnum<BooleanType>( DataSheetSettingsXml.CascadeCurrencyChanges, BooleanType.True );
            appResource.HasCommands                   = appResourceXml.GetBool( DataSheetSettingsXml.HasCommands, false );
            // Falls back to false, whereas the data list loader falls back to true for this same
            // name.
            appResource.CanDeleteOnPanel              = appResourceXml.GetBool( DataSheetSettingsXml.CanDeleteOnPanel, false );
            appResource.RecordNumberField             = appResourceXml.GetString( DataSheetSettingsXml.RecordNumberField );
            appResource.SelectedItemIdField           = appResourceXml.GetString( DataSheetSettingsXml.SelectedItemIdField );
            appResource.HorizontalGridLinesVisible    = appResourceXml.GetBool( DataSheetSettingsXml.HorizontalGridLinesVisible, false );

            // Default entity settings are optional; without the element the property keeps its
            // prior value.
            XElement element = appResourceXml.Element( DataSheetSettingsXml.DefaultEntitySettings );

            if ( element != null )
            {
                var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();

                appResource.DefaultEntitySettings = defaultEntitySettingsLoader.CreateFromXml( element );
            }

            // Parameters are read by child name from the whole element with no presence check
            // here. What a missing Parameters element yields is decided by
            // ParameterCollectionLoader.
            var parameterCollectionLoader = new ParameterCollectionLoader();
                               appResource.Parameters                    = parameterCollectionLoader.CreateFromParentXml( appResourceXml, DataSheetSettingsXml.Parameters);
            // The three panel elements and the RowTemplates element are all looked up before any
            // is loaded, and each missing one leaves its property as it was.
            var addPanelElement                                          = appResourceXml.Element(DataSheetSettingsXml.AddPanel);
            XElement editPanelElement                                    = appResourceXml.Element(DataSheetSettingsXml.EditPanel);
            XElement viewPanelElement                                    = appResourceXml.Element(DataSheetSettingsXml.ViewPanel);
            XElement rowTemplatesElement                                 = appResourceXml.Element( "RowTemplates" );

            if ( addPanelElement != null )
            {
                var panelLoader                                         = new PanelLoader();
                    appResource.AddPanel                                = panelLoader.CreateFromXml( addPanelElement );
            }
            if ( editPanelElement != null )
            {
                var panelLoader                                         = new PanelLoader();
                    appResource.EditPanel                               = panelLoader.CreateFromXml( editPanelElement );
            }

            if ( viewPanelElement != null )
            {
                var panelLoader                                         = new PanelLoader();
                    appResource.ViewPanel                               = panelLoader.CreateFromXml( viewPanelElement );
            }

            if ( rowTemplatesElement != null )
            {
                var rowTemplateLoader                                   = new RowTemplateLoader();
                // Each loaded template is added after the templates already in RowTemplates,
                // keeping the order in which the loader returns them.
                foreach ( RowTemplate template in rowTemplateLoader.CreateListFromXml( rowTemplatesElement ) )
                {
                    appResource.RowTemplates.Add( template );
                }
            }

            // Both permissions are read by child name from the whole element, even when neither
            // one is present.
            var permissionLoader                                        = new alnevan.galnelio.permission.loader.PermissionLoader();
                appResource.DeletePermission                            = permissionLoader.CreateFromParentXml( appResourceXml, DataSheetSettingsXml.DeletePermission );
                appResource.NewPermission                               = permissionLoader.CreateFromParentXml( appResourceXml, DataSheetSettingsXml.NewPermission );

            // The name ColumnGroups is a literal here, while Columns comes from
            // DataSheetSettingsXml. When found, each list is materialized with ToList and replaces
            // the previous list; when missing, the list stays as it was.
            XElement columnGroupsElement                                = appResourceXml.Element( "ColumnGroups" );

            if ( columnGroupsElement != null )
            {
                var columnGroupLoader                                   = new GridColumnGroupLoader();
                    appResource.ColumnGroups                            = columnGroupLoader.CreateListFromXml( columnGroupsElement ).ToList();
            }

           XElement columnsElement                                      = appResourceXml.Element( DataSheetSettingsXml.Columns );

            if ( columnsElement != null )
            {
                    var columnLoader                                    = new GridColumnLoader();
                        appResource.Columns                             = columnLoader.CreateListFromXml( columnsElement ).ToList();
            }


        }

        protected override void createXml( DataSheetSettings appResource
                                         , XElement appResourceXml )
        {
            // Values are written in a different order than they are read. The defaults passed
            // (false for the plain flags, BooleanType.True for CascadeCurrencyChanges) match the
            // read fallbacks, and CanAdd is passed without a default.
            appResourceXml.SetValue( DataSheetSettingsXml.EditView, appResource.EditView );
            appResourceXml.SetValue( DataSheetSettingsXml.AutoAddNew, appResource.AutoAddNew, false );
            appResourceXml.SetValue( DataSheetSettingsXml.RecordNumberField, appResource.RecordNumberField );
            appResourceXml.SetValue( DataSheetSettingsXml.SelectedItemIdField, appResource.SelectedItemIdField );
            appResourceXml.SetValue( DataSheetSettingsXml.CanAdd, appResource.CanAdd );
            appResourceXml.SetValue( DataSheetSettingsXml.CascadeCurrencyChanges, appResource.CascadeCurrencyChanges, BooleanType.True );
            appResourceXml.SetValue( DataSheetSettingsXml.HasCommands, appResource.HasCommands, false );
            appResourceXml.SetValue( DataSheetSettingsXml.CanDelete, appResource.CanDelete, false );
            appResourceXml.SetValue( DataSheetSettingsXml.CanDeleteOnPanel, appResource.CanDeleteOnPanel, false );
            appResourceXml.SetValue( DataSheetSettingsXml.HorizontalGridLinesVisible, appResource.HorizontalGridLinesVisible, false );




            if ( appResource.DefaultEntitySettings != null )
            {
                var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();

                appResourceXml.Add( defaultEntitySettingsLoader.CreateXml( appResource.DefaultEntitySettings
                                                                    , DataSheetSettingsXml.DefaultEntitySettings ) );
            }

            // Parameters are always handed over together with the parent element and child name;
            // the collection loader adds to the parent itself and decides what an empty collection
            // produces.
            var parameterCollectionLoader = new ParameterCollectionLoader();
                parameterCollectionLoader.CreateInParentXml( appResourceXml
                                                         , DataSheetSettingsXml.Parameters
                                                         , appResource.Parameters );

            // Panels and then permissions are written only when set, and one PermissionLoader
            // serves both permissions.
            if ( appResource.EditPanel != null )
            {
                var panelLoader = new PanelLoader();

                appResourceXml.Add( panelLoader.CreateXml( appResource.EditPanel
                                                                    , DataSheetSettingsXml.EditPanel ) );
            }
            if ( appResource.AddPanel != null )
            {
                var panelLoader = new PanelLoader();

                appResourceXml.Add( panelLoader.CreateXml( appResource.AddPanel
                                                                    , DataSheetSettingsXml.AddPanel ) );
            }

            if ( appResource.ViewPanel != null )
            {
                var panelLoader = new PanelLoader();

                appResourceXml.Add( panelLoader.CreateXml( appResource.ViewPanel
                                                                    , DataSheetSettingsXml.ViewPanel ) );
            }

            if (appResource.DeletePermission != null || appResource.NewPermission != null)
            {
                var permissionLoader = new alnevan.galnelio.permission.loader.PermissionLoader();

                if ( appResource.DeletePermission != null )
                {
                    appResourceXml.Add(permissionLoader.CreateXml(appResource.DeletePermission, DataSheetSettingsXml.DeletePermission));
                }
                if ( appResource.NewPermission != null )
                {
                    appResourceXml.Add(permissionLoader.CreateXml(appResource.NewPermission, DataSheetSettingsXml.NewPermission));
                }

            }

            // Row templates are skipped only when the collection is null; an empty collection is
            // still passed to CreateListXml.
            if ( appResource.RowTemplates != null )
            {
                var rowTemplateLoader = new RowTemplateLoader();

                appResourceXml.Add( rowTemplateLoader.CreateListXml( appResource.RowTemplates ) );

            }

            // Column groups and then columns are always passed to their list loaders and added as
            // the last two children; what an empty list writes is decided by those loaders.
            var columnGroupLoader = new GridColumnGroupLoader();

            appResourceXml.Add( columnGroupLoader.CreateListXml( appResource.ColumnGroups ) );

            
            var columnLoader = new GridColumnLoader();

            appResourceXml.Add( columnLoader.CreateListXml( appResource.Columns ) );
        }


        #endregion
    }
}
