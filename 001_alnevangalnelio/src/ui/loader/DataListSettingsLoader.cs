/*
 * Converts data list settings between a DataListSettings object and its XML element, through the
 * two LoaderBase hooks. Reading fills the object passed in from values and child elements found by
 * name, and writing adds the same values and children to the element passed in. Nested parts go to
 * other loaders. The template uses a shared static TemplateContainerLoader, default entity
 * settings and the three panels get a fresh loader each, and the delete and new permissions use a
 * PermissionLoader. Most names come from DataSheetSettingsXml, so a data list shares its setting
 * names with a data sheet; only DisplayEmptyText and EmptyText come from DataListSettingsXml.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    ///   Loads and Saves Data List component settings.
    /// </summary>
    public class DataListSettingsLoader : LoaderBase<DataListSettings>
    {
        #region Private Fields

        /// <summary>
        /// One TemplateContainerLoader is shared by every instance and used both to read and to
        /// write the Template child.
        /// </summary>
        private static TemplateContainerLoader _templateLoader = new TemplateContainerLoader();

        #endregion

        #region Public Constructors

        public DataListSettingsLoader()
            : base( DataListSettingsXml.DataListSettings, DataListSettingsXml.DataListSettings )
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Converts the provided Data List settings Xml to a Data List settings object.
        /// </summary>
        protected override void createFromXml( XElement dataListSettingsXml
                                             , DataListSettings dataListSettings )
        {
            // The template child is found by the literal name Template, the same name createXml
            // passes when writing it. When it is absent, the Template property keeps whatever
            // value it had.
            var templateElement = dataListSettingsXml.Element( "Template" );
            if ( templateElement != null )
                dataListSettings.Template = _templateLoader.CreateFromXml( templateElement );

            // Missing values fall back as follows: AutoAddNew and CanDelete become false, and
            // CanAdd becomes BooleanType.Default, whereas the data sheet loader falls back to
            // BooleanType.True for CanAdd.
            dataListSettings.EditView                = dataListSettingsXml.GetString( DataSheetSettingsXml.EditView );
            dataListSettings.AutoAddNew              = dataListSettingsXml.GetBool( DataSheetSettingsXml.AutoAddNew, false );
            dataListSettings.CanAdd                  = dataListSettingsXml.GetEnum<BooleanType>(DataSheetSettingsXml.CanAdd, BooleanType.Default);
            dataListSettings.CanDelete               = dataListSettingsXml.GetBool( DataSheetSettingsXml.CanDelete, false );
            // Defaults to true when missing, and createXml writes it with a default of true. A
            // true value is not written, so on reload it comes back as true.
            dataListSettings.CanDeleteOnPanel        = dataListSettingsXml.GetBool( DataSheetSettingsXml.CanDeleteOnPanel, true );
            dataListSettings.RecordNumberField       = dataListSettingsXml.GetString( DataSheetSettingsXml.RecordNumberField );
            dataListSettings.SelectedItemIdField     = dataListSettingsXml.GetString( DataSheetSettingsXml.SelectedItemIdField );

            // Read under the DataGridSettingsXml name but written under the DataSheetSettingsXml
            // name. Both constants are the string DefaultEntitySettings, so what createXml writes
            // is found here.
            XElement element = dataListSettingsXml.Element( DataGridSettingsXml.DefaultEntitySettings );

            if ( element != null )
            {
                var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();

                dataListSettings.DefaultEntitySettings = defaultEntitySettingsLoader.CreateFromXml( element );
            }

            // Each panel is optional, and a missing AddPanel, EditPanel or ViewPanel element
            // leaves that property unchanged. Each panel element that is found gets its own new
            // PanelLoader.
            XElement addPanel = dataListSettingsXml.Element( DataSheetSettingsXml.AddPanel );
            if ( addPanel != null )
            {
                var panelLoader = new PanelLoader();
                dataListSettings.AddPanel = panelLoader.CreateFromXml( addPanel );
            }

            XElement editPanel = dataListSettingsXml.Element( DataSheetSettingsXml.EditPanel );

            if ( editPanel != null )
            {
                var panelLoader = new PanelLoader();
                dataListSettings.EditPanel = panelLoader.CreateFromXml( editPanel );
            }

            XElement viewPanel = dataListSettingsXml.Element( DataSheetSettingsXml.ViewPanel );

            if ( viewPanel != null )
            {
                var panelLoader = new PanelLoader();
                dataListSettings.ViewPanel = panelLoader.CreateFromXml( viewPanel );
            }

            // Both permissions are read from the whole settings element by child name, so these
            // calls run even when neither permission element is present. What they return in that
            // case is decided by PermissionLoader.
            var permissionLoader = new alnevan.galnelio.permission.loader.PermissionLoader();
            dataListSettings.DeletePermission = permissionLoader.CreateFromParentXml( dataListSettingsXml, DataSheetSettingsXml.DeletePermission );
            dataListSettings.NewPermission = permissionLoader.CreateFromParentXml( dataListSettingsXml, DataSheetSettingsXml.NewPermission );
            // Falls back to BooleanType.Default, the same default that createXml passes when it
            // writes DisplayEmptyText.
            dataListSettings.DisplayEmptyText = dataListSettingsXml.GetEnum<BooleanType>( DataListSettingsXml.DisplayEmptyText, BooleanType.Default );
            dataListSettings.EmptyText = dataListSettingsXml.GetString( DataListSettingsXml.EmptyText );

        }


        /// <summary>
        ///   Converts the provided Data List settings to a Data List settings Xml.
        /// </summary>
        protected override void createXml( DataListSettings dataListSettings
                                         , XElement dataListSettingsXml )
        {
            // The template is the first child added. createFromXml looks children up by name, so
            // the order in which they are written does not affect loading.
            if ( dataListSettings != null && dataListSettings.Template != null )
            {
                var templateXml = _templateLoader.CreateXml(dataListSettings.Template, "Template");
                dataListSettingsXml.Add(templateXml);
            }

            // The defaults passed here, false for AutoAddNew and CanDelete, match the fallbacks
            // used when reading. CanAdd and the string fields are passed without a default.
            dataListSettingsXml.SetValue( DataSheetSettingsXml.EditView, dataListSettings.EditView );
            dataListSettingsXml.SetValue( DataSheetSettingsXml.AutoAddNew, dataListSettings.AutoAddNew, false );
            dataListSettingsXml.SetValue( DataSheetSettingsXml.RecordNumberField, dataListSettings.RecordNumberField );
            dataListSettingsXml.SetValue( DataSheetSettingsXml.SelectedItemIdField, dataListSettings.SelectedItemIdField );
            dataListSettingsXml.SetValue( DataSheetSettingsXml.CanAdd, dataListSettings.CanAdd );
            dataListSettingsXml.SetValue( DataSheetSettingsXml.CanDelete, dataListSettings.CanDelete, false );
            // Written with a default of true, which matches the read default of true
            // above. See the note there.
            dataListSettingsXml.SetValue( DataSheetSettingsXml.CanDeleteOnPanel, dataListSettings.CanDeleteOnPanel, true );
            // Passes BooleanType.Default as its default, which is the same fallback createFromXml
            // uses.
            dataListSettingsXml.SetValue( DataListSettingsXml.DisplayEmptyText, dataListSettings.DisplayEmptyText, BooleanType.Default );
            dataListSettingsXml.SetValue( DataListSettingsXml.EmptyText, dataListSettings.EmptyText );

            // Each nested part is written only when it is set. A null part adds no child, and
            // reading that XML back leaves the property as the new object starts it.
            if ( dataListSettings.DefaultEntitySettings != null )
            {
                var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();

                dataListSettingsXml.Add( defaultEntitySettingsLoader.CreateXml( dataListSettings.DefaultEntitySettings
                                                                , DataSheetSettingsXml.DefaultEntitySettings ) );
            }

            // Panels are written in the order edit, add, view, which differs from the read order;
            // this does not matter because Element finds each child by name.
            if ( dataListSettings.EditPanel != null )
            {
                var panelLoader = new PanelLoader();

                dataListSettingsXml.Add( panelLoader.CreateXml( dataListSettings.EditPanel
                                                                , DataSheetSettingsXml.EditPanel ) );
            }

            if ( dataListSettings.AddPanel != null )
            {
                var panelLoader = new PanelLoader();

                dataListSettingsXml.Add( panelLoader.CreateXml( dataListSettings.AddPanel
                                                , DataSheetSettingsXml.AddPanel ) );
            }

            if ( dataListSettings.ViewPanel != null )
            {
                var panelLoader = new PanelLoader();

                dataListSettingsXml.Add( panelLoader.CreateXml( dataListSettings.ViewPanel
                                                                , DataSheetSettingsXml.ViewPanel ) );
            }
            // A single PermissionLoader is created, only when at least one permission is set. Each
            // permission becomes its own child under the same name that createFromXml passes to
            // CreateFromParentXml.
            if ( dataListSettings.DeletePermission != null || dataListSettings.NewPermission != null )
            {
                var permissionLoader = new alnevan.galnelio.permission.loader.PermissionLoader();

                if ( dataListSettings.DeletePermission != null )
                {
                    dataListSettingsXml.Add( permissionLoader.CreateXml( dataListSettings.DeletePermission, DataSheetSettingsXml.DeletePermission ) );
                }
                if ( dataListSettings.NewPermission != null )
                {
                    dataListSettingsXml.Add( permissionLoader.CreateXml( dataListSettings.NewPermission, DataSheetSettingsXml.NewPermission ) );
                }

            }

        }

        #endregion

    }
}
